/*
 * Runs one level: it reads the LevelSelected and CarSelected prefs, spawns the car, counts
 * distance from the camera's x, drains fuel in a coroutine, swings the RPM needle and spawns or
 * removes terrain chunk prefabs as distance grows. Pause, fail and complete dialogs are shown by
 * activating panels and setting Time.timeScale to 0. The static flags isGamePaused, race, brake
 * and levelComplete are shared with EngineSounds and CoinDestruction, and the button handlers here
 * set them. CarMovement.gotFuel and CarTopCollider.isCarDamaged are read from other classes.
 * Session coins live in "Coins", which is reset at each start and added to "TCoins" when the level
 * is won.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelController : MonoBehaviour
{
    /// <summary>
    /// chunksLoaded is used only by level 5, to allow each extra chunk to spawn once.
    /// </summary>
    int metres, chunksLoaded = 1,levelSelected=1,carSelected=1;
    public Sprite soundOFFsprite, soundONsprite;
    public AudioClip[] btnSound;
    /// <summary>
    /// Statics outlive scene loads, so every handler that reloads a scene resets isGamePaused and
    /// Time.timeScale itself.
    /// </summary>
    public static bool isGamePaused = false;
    GameObject car;
    public static bool brake = false, race = false, levelComplete = false;
    public RectTransform pauseDialog;
    private int fuelPercent;
    public Text  fuelPerTxt;
    public Slider petrolSlider ;
    public Text mDistance, totalDistance, mCoins, tCoins;
    public Button soundButton;
    public SpriteRenderer nitroNeedle, rpmNeedle;

    public Text levelNo;
    public Image levelBg;
    public Sprite bgImage1, bgImage2, bgImage3, bgImage4, bgImage5;

    /// <summary>
    /// Indexed by level number 1..5; index 0 is not reached by any level. A level is won when
    /// metres equals this value, e.g. 1600 m for level 2.
    /// </summary>
    int[] levelDistance = { 50000, 1600, 2250, 2250, 3800, 5600 };
    
    public RectTransform fuelLow;
    public Text distance, coin;
    public RectTransform dialogComp, dialogFailed;

    /// <summary>
    /// The RPM needle's z rotation in degrees; Start replaces it with the needle's current angle.
    /// </summary>
    public float angle = 133;
    // Use this for initialization
    void Start()
    {
        // These statics keep their values from the previous scene, so the car starts neither
        // racing nor braking.
        brake = false;
        race = false;
        if (PlayerPrefs.GetString("allSound").Equals("true"))
        {
            soundButton.image.sprite = soundONsprite;
        }
        else
        soundButton.image.sprite = soundOFFsprite;
        
        levelSelected = PlayerPrefs.GetInt("LevelSelected", 1);
        levelNo.text = "LEVEL-" + levelSelected;
        mDistance.text = "0m";
        // levelSelected indexes levelDistance, so the saved LevelSelected must be in the range 0
        // to 5.
        totalDistance.text = "/" + levelDistance[levelSelected] + "m";
        if (levelSelected == 2)
            levelBg.sprite = bgImage2;
        else if (levelSelected == 3)
            levelBg.sprite = bgImage3;
        else if (levelSelected == 4)
            levelBg.sprite = bgImage4;
        else if (levelSelected == 5)
            levelBg.sprite = bgImage5;

        // The session coin count restarts at zero; CoinDestruction adds pickups to this key.
        PlayerPrefs.SetInt("Coins", 0);
        
        tCoins.text = ""+PlayerPrefs.GetInt("TCoins", 0);

        carSelected = PlayerPrefs.GetInt("CarSelected", 1);
        // The prefab name is built from the saved number; for example, CarSelected 2 loads
        // "CarPlayer2".
        Instantiate(Resources.Load("CarPlayer" + carSelected));
        // metres is the distance shown: it goes up by one each time the camera x passes it.
        metres = 1;
        StartCoroutine(onFuelConsume());
        angle = rpmNeedle.transform.eulerAngles.z;
    }
    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, but onClickPause acts only once because
        // it sets isGamePaused.
        if (Input.GetKey(KeyCode.Escape))
        {
           onClickPause();
        }
        // gotFuel is a one-shot signal: the tank refills to 1000 (shown as 100%), the low warning
        // hides and the flag is cleared.
        if (CarMovement.gotFuel)
        {
            petrolSlider.value = 1000;
            fuelPerTxt.text = "100%";
            fuelLow.gameObject.SetActive(false);
            CarMovement.gotFuel = false;
        }
        mCoins.text = ""+PlayerPrefs.GetInt("Coins",0);
        
        // metres gains at most one per frame, so if the camera jumps ahead the counter catches up
        // over later frames.
        if (Camera.main.transform.position.x >= metres)
        {
            metres++;
            mDistance.text = "" + metres + "m";
        }
        if (GameObject.Find("car1") && car == null)
        {
            car = GameObject.Find("car1");
        }

        //rotate RPM needle while racing, otherwise let it fall back
        if (race && rpmNeedle.transform.eulerAngles.z > 5 && car != null)
        {
            rotateRPMNeedle();
            // Past 90 degrees the needle turns clockwise by speed × 0.05 degrees per frame; for
            // example, at speed 20 that is 1 degree.
            if (rpmNeedle.transform.eulerAngles.z > 90)
            {
                angle=angle - car.GetComponent<Rigidbody2D>().velocity.magnitude * 0.05f;
            }
            
        }
        else
        {
            if (angle < (360 - 2))
            {
                angle = angle + 2;
                rotateRPMNeedle();
            }
        }
        // The activeSelf check makes the fail dialog and ad fire once, and timeScale 0 freezes the
        // game behind it.
        if (CarTopCollider.isCarDamaged && !dialogFailed.gameObject.activeSelf && !levelComplete )
        {
            displayAds();
            dialogFailed.gameObject.SetActive(true);
            Time.timeScale = 0;
        }
        // Exact equality: because metres moves by one a frame it cannot skip the goal value.
        if (metres == levelDistance[levelSelected] && !levelComplete)
        {
            if (fuelLow.gameObject.activeSelf)
            {
                fuelLow.gameObject.SetActive(false);
            }
            // The level is marked as cleared under the key "LevelCleared" followed by its number.
            PlayerPrefs.SetString("LevelCleared" + levelSelected, "cleared");
            levelComplete = true;
            displayAds();
            // levelComplete guards this block, so the session coins are added to the lifetime
            // total only once.
            int collectedCoins = PlayerPrefs.GetInt("Coins", 0);
            int tSavedCoins = PlayerPrefs.GetInt("TCoins", 0);
            PlayerPrefs.SetInt("TCoins", collectedCoins + tSavedCoins);
        }
        tCoins.text = "" + PlayerPrefs.GetInt("TCoins", 0);

        if (levelComplete && !dialogComp.gameObject.activeSelf)
        {
            dialogComp.gameObject.SetActive(true);
            distance.text = "" + metres + "m";
            coin.text = "" + PlayerPrefs.GetInt("Coins",0);
        }


        //Creating new Obstacles and deleting previous one
        //level 1
        if (levelSelected == 1)
        {
            // Instantiate names the copy with a "(Clone)" suffix, which this Find uses to see
            // whether the next chunk already exists. Only after it exists can the else branch
            // remove the scene's first chunk, once metres passes 440.
            if (metres > 350 && !GameObject.Find("Level1_t2(Clone)"))
            {
                Instantiate(Resources.Load("Level1_t2"));


            }
            else if (metres > 440 && GameObject.Find("Level1_t1"))
            {
                Destroy(GameObject.Find("Level1_t1"));
            }
        }
        //level2
        else if (levelSelected == 2)
        {
            if (metres > 370 && !GameObject.Find("Level2_t2(Clone)"))
            {
                Instantiate(Resources.Load("Level2_t2"));

            }
            else if (metres > 450 && GameObject.Find("Level2_t1"))
            {
                Destroy(GameObject.Find("Level2_t1"));
            }
        }
        //Level 3
        else if (levelSelected == 3)
        {
            if (metres > 380 && !GameObject.Find("Level3_t2(Clone)"))
            {
                Instantiate(Resources.Load("Level3_t2"));

            }
            else if (metres > 440 && GameObject.Find("Level3_t1"))
            {
                Destroy(GameObject.Find("Level3_t1"));
            }
        }
        //Level 4
        else if (levelSelected == 4)
        {
            if (metres > 1870 && !GameObject.Find("Level4_t2(Clone)"))
            {
                Instantiate(Resources.Load("Level4_t2"));

            }
            else if (metres > 1970 && GameObject.Find("Level4_t1"))
            {
                Destroy(GameObject.Find("Level4_t1"));
            }
        }
        //Level 5
        else if (levelSelected == 5)
        {
            // Level 5 runs its branches in reverse distance order so later checks win;
            // chunksLoaded counts the chunks so each comes only once.
            if (metres > 3790 && GameObject.Find("Level5_t2(Clone)"))
            {
                Destroy(GameObject.Find("Level5_t2(Clone)"));

            }
            else if (metres > 3700 && !GameObject.Find("Level5_t3(Clone)")&& chunksLoaded==2)
            {
                chunksLoaded++;
                Instantiate(Resources.Load("Level5_t3"));
            }
            else if (metres > 1910 && GameObject.Find("Level5_t1"))
            {
                  Destroy(GameObject.Find("Level5_t1"));

            }
            else if (metres > 1830 && !GameObject.Find("Level5_t2(Clone)")&& chunksLoaded==1)
            {
                chunksLoaded++;
                Instantiate(Resources.Load("Level5_t2"));

            }
        }
    }

    IEnumerator onFuelConsume()
    {

        // Drains 0.8 every 0.1 s of scaled time, or 8 per second, so a full 1000 lasts about 125
        // s. The loop ends once the value drops below 1.
        while (petrolSlider.value >= 1)
        {
            yield return new WaitForSeconds(0.1f);
            petrolSlider.value = petrolSlider.value - 0.8f;
            // The cast applies before the division; for example, a value of 95.6 becomes 95, and
            // 95 / 10 = 9.
            fuelPercent = (int)petrolSlider.value / 10;
            fuelPerTxt.text = "" + fuelPercent + " %";
            // The warning appears at 10% or less, which is a slider value below 110.
            if (fuelPercent <= 10 && !fuelLow.gameObject.activeSelf && !levelComplete)
            {
                fuelLow.gameObject.SetActive(true);
            }
            // Running dry before the level is won pauses the game and shows the fail dialog;
            // isGamePaused keeps it from repeating.
            if (fuelPercent <= 0 && !isGamePaused && !levelComplete)
            {
                displayAds();
                isGamePaused = true;
                fuelLow.gameObject.SetActive(false);
                dialogFailed.gameObject.SetActive(true);
                Time.timeScale = 0;
            }

        }
    }

    public void onClickPause()
    {
        // Pausing is refused while the race or brake button is held, or once the level is
        // complete.
        if (!isGamePaused && !levelComplete&&!race&&!brake)
        {
            displayAds();
            Time.timeScale = 0;
            isGamePaused = true;
            playBtnSound();
            pauseDialog.gameObject.SetActive(true);
        }
    }

    public void onClickResume()
    {

        Time.timeScale = 1;
        isGamePaused = false;
        playBtnSound();
        pauseDialog.gameObject.SetActive(false);
    }

    public void onClickMainMenu()
    {
        displayAds();
        Time.timeScale = 1;
        isGamePaused = false;
        playBtnSound();
        Application.LoadLevel(0);
    }
    public void onClickReplay()
    {
        Time.timeScale = 1;
        isGamePaused = false;
        playBtnSound();
        // Reloading a scene does not reset the statics, so isGamePaused is cleared here first.
        Application.LoadLevel(Application.loadedLevel);
    }
    public void onClickSound()
    {
        if (!isGamePaused)
        {
            // The on/off state is read from which sprite the button shows, and the pref is then
            // saved to match.
            if (soundButton.image.sprite == soundONsprite)
            {
                soundButton.image.sprite = soundOFFsprite;
                PlayerPrefs.SetString("allSound", "false");
            }

            else
            {
                soundButton.image.sprite = soundONsprite;
                PlayerPrefs.SetString("allSound", "true");
                playBtnSound();
            }
        }
    }
    void playBtnSound()
    {
        if (PlayerPrefs.GetString("allSound").Equals("true"))
        {
            // Needs an AudioSource on this object and at least one clip in btnSound.
            gameObject.GetComponent<AudioSource>().PlayOneShot(btnSound[0]);
        }
    }
    public void onClickRace()
    {
        if (!isGamePaused)
        {
            race = true;
            nitroNeedle.GetComponent<Animation>().Play("NitroNeedle");
            
        }
    }
    public void onLeaveRace()
    {
        if (!isGamePaused)
        {
            race = false;
            nitroNeedle.GetComponent<Animation>().Play("NitroReverse");
            
        }
    }
    //Momentum control of car
    public void onClickBrake()
    {
        if (!isGamePaused)
        {
            brake = true;
        }
    }

    public void onLeaveBrake()
    {
        if (!isGamePaused)
        {
            brake = false;
        }
    }
    //Rotating RPM needle according to speed
    void rotateRPMNeedle()
    {
        rpmNeedle.transform.eulerAngles =new Vector3(0,0,angle);
    }
    public void onClickNext()
    {
        // LevelSelected is saved as the current scene's build index plus one, and the next scene's
        // Start reads it as the level number.
        if (Application.loadedLevel < 5 && levelComplete)
        {
            Time.timeScale = 1;
            levelComplete = false;
            
            int level = Application.loadedLevel + 1;
            PlayerPrefs.SetInt("LevelSelected", level);
            
            Application.LoadLevel(level);
        }
    }
    public void onClickPlayAgain()
    {
        Time.timeScale = 1;
        levelComplete = false;
        onClickReplay();
    }
    public void onClickMenu()
    {
        levelComplete = false;
        onClickMainMenu();
    }
    public void onRetry()
    {
        // isCarDamaged is static; without clearing it, the reloaded level's Update would show the
        // fail dialog again at once.
        CarTopCollider.isCarDamaged = false;
        onClickReplay();
    }
    public void gotoMainMenu()
    {
        CarTopCollider.isCarDamaged = false;
        onClickMainMenu();
    }
    void displayAds()
    {
       AdManager.showAM();
    }
}
