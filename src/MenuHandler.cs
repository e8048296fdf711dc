using UnityEngine;

// The main menu; its static fields outlast scene loads.
public class MenuHandler : MonoBehaviour {
    public static int levelIndex;
    public static float volumeValue;
}
