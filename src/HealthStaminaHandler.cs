using UnityEngine;
using UnityEngine.UI;

// HealthBar.fillAmount is the player's health, 1 is full.
public class HealthStaminaHandler : MonoBehaviour {
    public Image HealthBar;
}
