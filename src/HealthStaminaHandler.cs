using UnityEngine;
using UnityEngine.UI;

// On the object tagged "HealthHandler": HealthBar.fillAmount is the player's health, 1 is full.
public class HealthStaminaHandler : MonoBehaviour {
    public Image HealthBar;
}
