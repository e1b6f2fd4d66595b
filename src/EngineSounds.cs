/*
 * Plays this object's AudioSource as a looping engine sound and adjusts its pitch each frame from
 * the static LevelController flags race, brake and isGamePaused, which the level's UI buttons set.
 * The sound also follows the "allSound" pref. car1 is looked up lazily, because the car prefab is
 * spawned in LevelController.Start, and its Rigidbody2D speed is read while racing.
 */
using UnityEngine;

public class EngineSounds : MonoBehaviour
{

    private AudioSource engineSound;
    private AudioClip clip;
    GameObject car;

    // Use this for initialization
    void Start()
    {

        // An AudioSource must already be on this object; loop is set on it before it is cached.
        gameObject.GetComponent<AudioSource>().loop = true;
        this.engineSound = gameObject.GetComponent<AudioSource>();
        if (PlayerPrefs.GetString("allSound").Equals("true"))
        {
            engineSound.Play();
        }

    }

    // Update is called once per frame

    void Update()
    {

        if (GameObject.Find("car1") && car == null)
        {
            car = GameObject.Find("car1");

        }

        if (PlayerPrefs.GetString("allSound").Equals("true") && !LevelController.isGamePaused)
        {
            if (!engineSound.isPlaying)
            {
                engineSound.Play();
            }

        }
        else
        {
            if (engineSound.isPlaying)
            {
                engineSound.Stop();
            }
        }

        // While racing, pitch climbs 0.05 per frame up to 1. After that it gains 0.01 per frame
        // only while the car is faster than 15, stopping just above 1.5.
        if (LevelController.race)
        {
            if (engineSound.pitch < 1)
            {
                engineSound.pitch = engineSound.pitch + 0.05f;
            }
            else
            {
                if (engineSound.pitch <= 1.5f)
                {
                    if (car.GetComponent<Rigidbody2D>().velocity.magnitude > 15)
                    {
                        engineSound.pitch = engineSound.pitch + 0.01f;
                    }
                }
            }
        }
        else
        {
            // When not racing, braking pulls pitch up toward 1 and coasting lets it sink 0.01 per
            // frame to 0.2.
            if (LevelController.brake)
            {
                if (engineSound.pitch < 1)
                {
                    engineSound.pitch = engineSound.pitch + 0.01f;
                }
            }

            else
            {
                if (engineSound.pitch > 0.2f)
                {
                    engineSound.pitch = engineSound.pitch - 0.01f;
                }
            }
        }
        // This runs on top of the branches above, so braking below pitch 1 adds a further 0.01.
        // When not racing, the pitch therefore rises by up to 0.02 per frame.
        if(LevelController.brake)
        {
            if (engineSound.pitch < 1)
            {
                engineSound.pitch = engineSound.pitch + 0.01f;
            }
        }

    }

}
