using UnityEngine;

// The main menu's handler; its static fields outlast scene loads.
public class MenuHandler : MonoBehaviour {
    public static int levelIndex;
    public static float volumeValue;
}
