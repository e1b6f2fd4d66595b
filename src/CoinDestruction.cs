/*
 * Pickup coin: on its first trigger contact with a collider named car1, frontTire or backtire it
 * adds a value chosen by its own object name to the "Coins" pref, may play a pickup sound, then
 * flies off and destroys itself half a second later. triggerOnce makes only the first contact
 * count. pisitionY records the height at pickup, so Update first lifts the coin 2 units above that
 * point and then drifts it up and to the left until the coroutine destroys it.
 */
using UnityEngine;
using System.Collections;

public class CoinDestruction : MonoBehaviour
{

    bool animateCoin = false;
    public AudioSource coinSound;
    public float pisitionY = 0;
    bool triggerOnce = true;

    // Use this for initialization
    void Start()
    {
        // The AudioSource is added at runtime, and its clip is loaded from Resources by name.
        coinSound = gameObject.AddComponent<AudioSource>();
        coinSound.clip = Resources.Load("coinPickUp") as AudioClip;
        coinSound.volume = 1;
        
    }
    
    // Update is called once per frame
    void Update()
    {
        //Animate Coin to +y direction
        if (transform.position.y <= (pisitionY + 2) && animateCoin)
        {
            // Moves 0.2 units per frame, so the rate depends on frame rate; for example, picked up
            // at y = 3, the coin rises until y passes 5, taking about 11 frames.
            transform.Translate(0, .2f, 0);

        }
        //Coin move to top left corner of screen
        else if(animateCoin)
        {
            transform.Translate(-.08f, 0.06f, 0);
        }

    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.name == "car1" ||obj.name == "frontTire"|| obj.name =="backtire")
        {
            if (triggerOnce)
            {
                // Cleared before scoring, so the car's several colliders entering one after
                // another add the value only once.
                triggerOnce = false;
                pisitionY = transform.position.y;
                //Updating coin count
                if (this.name == "coin5")
                {
                    // A coin whose name matches none of the five adds nothing but still animates
                    // and is destroyed.
                    int mCoinsNo = PlayerPrefs.GetInt("Coins", 0);
                    PlayerPrefs.SetInt("Coins", mCoinsNo + 5);
                }
                else if (this.name == "coin25")
                {
                    int mCoinsNo = PlayerPrefs.GetInt("Coins", 0);
                    PlayerPrefs.SetInt("Coins", mCoinsNo + 25);
                }

                else if (this.name == "coin50")
                {
                    int mCoinsNo = PlayerPrefs.GetInt("Coins", 0);
                    PlayerPrefs.SetInt("Coins", mCoinsNo + 50);
                }

                else if (this.name == "coin100")
                {
                    int mCoinsNo = PlayerPrefs.GetInt("Coins", 0);
                    PlayerPrefs.SetInt("Coins", mCoinsNo + 100);
                }
                else if (this.name == "coin500")
                {
                    int mCoinsNo = PlayerPrefs.GetInt("Coins", 0);
                    PlayerPrefs.SetInt("Coins", mCoinsNo + 500);
                }
                if (PlayerPrefs.GetString("allSound", string.Empty).Equals("true") && !LevelController.isGamePaused)
                {
                    coinSound.Play();
                }
                animateCoin = true;
                
                // WaitForSeconds uses scaled time, so destruction waits while Time.timeScale is 0.
                StartCoroutine(destroyCoin());
            }
        }
    }

    IEnumerator destroyCoin()
    {
        yield return new WaitForSeconds(.5f);

        Destroy(gameObject);
    }

}
