/*
 * Main menu: one handler dispatches button clicks by the clicked button's name, a sound toggle
 * persists to the "allSound" pref that every sound check in the game reads, and Escape opens an
 * exit confirmation panel. Play loads scene 6 and About loads scene 8.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{

    public AudioClip btnSound;
    public static bool isAllSoundOn = true;
    public Sprite soundOFFImage, soundONImage;
    public Text aboutText;

    public Button soundButton;
    public RectTransform panel;
    // Use this for initialization
    void Start()
    {
        // An unset sound key shows as on and is saved as "true", which every sound check reads.
        if (PlayerPrefs.GetString("allSound") == string.Empty || PlayerPrefs.GetString("allSound").Equals("true"))
        {
            soundButton.image.sprite = soundONImage;
            PlayerPrefs.SetString("allSound", "true");
        }
        else
            soundButton.image.sprite = soundOFFImage;
    }
    void Update()
    {
        // GetKeyDown fires once per press, and the panel check keeps it from reopening a panel
        // that is already showing.
        if (Input.GetKeyDown(KeyCode.Escape) && !panel.gameObject.activeSelf)
        {
            panel.gameObject.SetActive(true);
        }
    }
    public void onClickButton(Button btn)
    {
        // Buttons whose names match no branch do nothing.
        if (btn.name == "PlayButton")
        {
            playSound();
            Application.LoadLevel(6);
        }
        else if (btn.name == "SoundButton")
        {
            // As in LevelController, the sound state is read from the sprite currently shown on
            // the button.
            if (btn.image.sprite == soundONImage)
            {
                
                btn.image.sprite = soundOFFImage;
                PlayerPrefs.SetString("allSound", "false");
            }
            else
            {
                btn.image.sprite = soundONImage;
                PlayerPrefs.SetString("allSound", "true");
                // The click sound plays only after the pref is set to "true", so turning sound on
                // makes a sound and turning it off is silent.
                playSound();
            }
        }
        else if (btn.name == "MoreAppsButton")
        {
            playSound();
            Application.OpenURL("https://play.google.com/store/search?q=Zenvivio");
            displayAds();
        }
        else if (btn.name == "RateUsButton")
        {
            playSound();
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenvivio.hill.climb.mountain.speed.car.racing");
            displayAds();
        }
        else if (btn.name == "AboutButton")
        {
            displayAds();
            Application.LoadLevel(8);
            playSound();
        }


    }
    public void exitGame(Button btn)
    {
        // Any button other than YesButton closes the panel and returns to the menu.
        if (btn.name == "YesButton")
        {
            Application.Quit();
        }
        else
        {
            panel.gameObject.SetActive(false);
            playSound();
        }

    }
    void displayAds()
    {
        AdManager.showAM();
    }
    void playSound()
    {
        if (PlayerPrefs.GetString("allSound").Equals("true"))
        {
            // Requires an AudioSource on this object; it plays only when the sound pref is "true".
            gameObject.GetComponent<AudioSource>().PlayOneShot(btnSound);
        }
    }
}
