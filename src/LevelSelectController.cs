/*
 * Shows one level at a time on a single Image, and Next and Previous step levelSelected up or down
 * and swap the sprite to match. Each step re-reads the saved "LevelCleared" key of the level
 * before the new one, then sets unlocked, the lock texts and the image tint from it. Select saves
 * levelSelected under "LevelSelected" and loads that level's scene, but only while unlocked is
 * true. Start restores the last saved choice and plays the intro animation and whoosh, and every
 * sound here plays only when "allSound" is "true".
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level picker: steps through 5 level images and lets a level be chosen only when the one before
/// it is marked "cleared".
/// </summary>
public class LevelSelectController : MonoBehaviour
{
    /// <summary>
    /// Held within 1..5 while stepping, since Next stops at 5 and Previous at 1; Start takes it
    /// from the saved key, with 1 as the default.
    /// </summary>
    public static int levelSelected;
    public AudioClip btnSound;
    public AudioClip whooshit;
    public Sprite image1, image2, image3, image4, image5;
    public Image levelImage;
    public Text levelDisc, lockedText;
    public Text coinText;

    /// <summary>
    /// Gate read by onClickSelect. It starts true, so a saved level outside 1..5 matches no Start
    /// branch and leaves it true.
    /// </summary>
    bool unlocked = true;
 
    void Start()
    {
        coinText.text = "" + PlayerPrefs.GetInt("TCoins", 0);
        levelImage.GetComponent<Animation>().Play();
        playWhooshit();
        levelSelected=PlayerPrefs.GetInt("LevelSelected",1);
        // Levels read from the saved choice are always treated as unlocked, with no lock check.
        if (levelSelected == 1)
        {
            setLevelText();
            this.unlocked = true;
            levelImage.sprite = image1;
        }
        else if (levelSelected == 2)
        {
            setLevelText();
            this.unlocked = true;
            levelImage.sprite = image2;
        }
        else if (levelSelected == 3)
        {
            setLevelText();
            this.unlocked = true;
            levelImage.sprite = image3;
        }
        else if (levelSelected == 4)
        {
            setLevelText();
            this.unlocked = true;
            levelImage.sprite = image4;
        }
        else if (levelSelected == 5)
        {
            setLevelText();
            unlocked = true;
            levelImage.sprite = image5;

        }
    }

    /// <summary>
    /// Clears both labels, since no lock message is shown for the level restored in Start.
    /// </summary>
    void setLevelText()
    {
        levelDisc.text = "";
        lockedText.text = "";
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void onClickNext()
    {
        if (levelSelected < 5)
        {
            // Each accepted step replays the image animation before the sprite changes.
            levelImage.GetComponent<Animation>().Play();
            if (PlayerPrefs.GetString("allSound").Equals("true"))
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(btnSound);
            }
            // The current level is worked out from the shown sprite, so levelSelected and the
            // sprite must stay in step.
            if (levelImage.sprite == image1)
            {
                // The increment has to come before checkNextLevel, which reads levelSelected - 1:
                // moving from 2 to 3 checks "LevelCleared2".
                ++levelSelected;
                checkNextLevel();
                levelImage.sprite = image2;
            }
            else if (levelImage.sprite == image2)
            {
                ++levelSelected;
                checkNextLevel();
                levelImage.sprite = image3;
            }
            else if (levelImage.sprite == image3)
            {
                ++levelSelected;
                checkNextLevel();
                levelImage.sprite = image4;
            }
            else if (levelImage.sprite == image4)
            {
                ++levelSelected;
                checkNextLevel();
                levelImage.sprite = image5;

            }
        }

          
    }
    void checkNextLevel()
    {
        
        // Level n is unlocked by the key "LevelCleared" + (n-1), set by LevelController when level
        // n-1 is won.
        if (PlayerPrefs.GetString("LevelCleared" + (levelSelected - 1)).Equals("cleared"))
        {

            levelDisc.text = "";
            lockedText.text = "";
            unlocked = true;
            levelImage.color = new Color(1, 1, 1, 1);
            
        }
        else
        {
            lockedText.text = "LOCKED !";
            levelDisc.text = "Complete level "+(levelSelected - 1)+" to unlock";
            unlocked = false;
            // Half alpha dims a locked level's image; the unlocked branch sets full alpha back, so
            // the tint always matches the latest check.
            levelImage.color = new Color(1, 1, 1, 0.5f);
        }
    }
    public void onClickPrevious()
    {
        if (levelSelected > 1)
        {
            levelImage.GetComponent<Animation>().Play();
            if (PlayerPrefs.GetString("allSound").Equals("true"))
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(btnSound);
            }
            if (levelImage.sprite == image5)
            {
                // Decrementing first lets checkPreviousLevel test the new level's predecessor:
                // stepping from 5 to 4 checks "LevelCleared3".
                --levelSelected;
                checkPreviousLevel();
                levelImage.sprite = image4;

            }
            else if (levelImage.sprite == image4)
            {
                --levelSelected;
                checkPreviousLevel();
                levelImage.sprite = image3;

            }
            else if (levelImage.sprite == image3)
            {
                --levelSelected;
                checkPreviousLevel();
                levelImage.sprite = image2;

            }
            else if (levelImage.sprite == image2)
            {
                // Level 1 has no level before it, so it is shown unlocked with no check.
                --levelSelected;
                levelDisc.text = "";
                lockedText.text = "";
                unlocked = true;
                levelImage.color = new Color(1, 1, 1, 1);
                levelImage.sprite = image1;

            }
        }
    }
    /// <summary>
    /// Same test and effects as checkNextLevel, run after a step back so that unlocked follows the
    /// level now shown.
    /// </summary>
    void checkPreviousLevel()
    {
        
        if (PlayerPrefs.GetString("LevelCleared" + (levelSelected - 1)).Equals("cleared"))
        {
            levelDisc.text = "";
            lockedText.text = "";
            unlocked = true;
            levelImage.color = new Color(1, 1, 1, 1);
        }
        else
        {
            lockedText.text = "LOCKED !";
            levelDisc.text = "Complete level " + (levelSelected - 1) + " to unlock";
            unlocked = false;
            levelImage.color = new Color(1, 1, 1, 0.5f);
        }
    }
    public void onClickSelect()
    {
        // Scene indices 1..5 are the levels; any other value loads nothing.
        if (unlocked)
        {
            // Saved before the load so that LevelController reads this number in its Start and
            // sets the goal distance and background from it.
            PlayerPrefs.SetInt("LevelSelected", levelSelected);
            if (levelSelected == 1)
            {
                Application.LoadLevel(1);
            }
            else if (levelSelected == 2)
            {
                Application.LoadLevel(2);
            }
            else if (levelSelected == 3)
            {
                Application.LoadLevel(3);
            }
            else if (levelSelected == 4)
            {
                Application.LoadLevel(4);
            }
            else if (levelSelected == 5)
            {
                Application.LoadLevel(5);
            }
        }


    }
    public void playWhooshit()
    {
        // The whoosh plays only when the saved sound setting is exactly "true".
        if (PlayerPrefs.GetString("allSound").Equals("true"))
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(whooshit);
        }
    }

    public void onBacPress()
    {
        // Back loads its scene by name, not by build index as the level scenes are.
        Application.LoadLevel("CarSelection");
    }



}
