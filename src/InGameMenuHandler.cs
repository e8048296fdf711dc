/*
 * Drives the in-game UI panels and ads. Each button calls OnButton with its own name, and a switch
 * pauses or resumes play through Time.timeScale, shows or hides panels, shows Heyzap ads and moves
 * to the next level. Every frame, Update copies the music slider into the static
 * MenuHandler.volumeValue and applies it to a scene audio source. Level progress is kept in the
 * static MenuHandler.levelIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Heyzap;
using ChartboostSDK;

public class InGameMenuHandler : MonoBehaviour {
    public GameObject pauseMenu;
    public GameObject GameOver;
    public GameObject loading;
    public GameObject volume;
    public GameObject music;
    public GameObject Gamewon;
    public GameObject objectivescreen;
    public GameObject controlguide;
    public static bool activemainmenu = false;


    private static Dictionary<string, int> ew;

    private bool once = true;
    // Use this for initialization
    
    void Start () {

        // Caches a Chartboost interstitial at the default location at startup so it is loaded
        // before any later request.
        Chartboost.cacheInterstitial(CBLocation.Default);


    }

    
    void Update()
    {
        // Writing to the static MenuHandler.volumeValue keeps the slider setting when the scene
        // changes. The tag lookup runs every frame and expects an object tagged "directionallight"
        // that has an AudioSource.
        MenuHandler.volumeValue = music.GetComponent<Slider>().value;
        GameObject.FindGameObjectWithTag("directionallight").GetComponent<AudioSource>().volume = MenuHandler.volumeValue;

    }


    public void OnButton(string name)
    {
       
        // The name must match a case label exactly, including case and spaces. Any other string
        // reaches default and does nothing.
        switch(name)
        {
              
            case "Pause":
                // A timeScale of 0 freezes time-scaled motion while the pause menu is open.
                // Resume, Restart and Main Menu set it back to 1.
                Time.timeScale = 0;
                pauseMenu.SetActive(true);
                HZInterstitialAd.Show(); // Interstitial ads at every pause
                break;
            case "Main Menu":
                Time.timeScale = 1;
                // Because this flag is static, it stays true across scene loads.
                activemainmenu = true;
                loading.SetActive(true);
                HZIncentivizedAd.Show();   // Plays the Ad as the character goes back to the main menu
                break;
            case "Restart":
                Time.timeScale = 1;
                loading.SetActive(true);
                HZIncentivizedAd.Show();
                break;
            case "Resume":
                Time.timeScale = 1;
                pauseMenu.SetActive(false);
                
                break;
            case "Next":
                Time.timeScale = 1;
                // If levelIndex is 9, it becomes 10 and the loading panel opens. If it is 10, the
                // Menu scene loads instead. The ad below is shown on both paths.
                if (MenuHandler.levelIndex < 10)
                {
                    MenuHandler.levelIndex++;
                    loading.SetActive(true);
                }
                else
                {
                    SceneManager.LoadScene("Menu");
                }
                HZIncentivizedAd.Show();  // plays the ad before going to next level scene
                break;
            case "Ape":
                Application.OpenURL("https://play.google.com/store/apps/details?id=APE_GAME_APP_ID");
                break;
            case "Panther":
                Application.OpenURL("https://play.google.com/store/apps/details?id=PANTHER_GAME_APP_ID");
                break;
            case "Flash2":
                Application.OpenURL("https://play.google.com/store/apps/details?id=SPEED_HERO_GAME_APP_ID");
                break;
            case "Objective Next":
                objectivescreen.SetActive(false);
                Time.timeScale = 1;
                break;
            case "ControlGuide":
                controlguide.SetActive(true);
                HZInterstitialAd.Show();  // shows the ad and then the control guide shows up
                // Play freezes while the guide is open, and HideControlGuide unfreezes it.
                Time.timeScale = 0;
                break;
            case "HideControlGuide":
                controlguide.SetActive(false);
                Time.timeScale = 1;
                HZInterstitialAd.Show();  // ads shows after pressing the play button
                break;
            default:
                break;
        }
    }
}
