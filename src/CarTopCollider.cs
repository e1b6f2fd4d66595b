/*
 * Reacts to a collision on the car's top by playing a sound, spawning an exhaust effect and
 * pausing the game, then after two seconds sets the static isCarDamaged flag. Update keeps the
 * exhaust one unit behind the car.
 */
using UnityEngine;
using System.Collections;

public class CarTopCollider : MonoBehaviour {
	private GameObject mGlassObject;
	private GameObject carObject;
	private GameObject exhaust;
	public static bool isCarDamaged = false;
	public Sprite carSprite1;
	public Sprite carSprite2;
	public Sprite carSprite3;
	public Sprite carSprite4;
	public Sprite carSprite5;
	public Sprite carSprite6;
	public Sprite carSprite7;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if (exhaust != null) {
			exhaust.transform.position = new Vector3 (carObject.transform.position.x - 1, carObject.transform.position.y, 10);
		}
	}
	void OnCollisionEnter2D(Collision2D obj){
		
		// Runs only while mGlassObject is null and LevelController.levelComplete is false, and the
		// car must be named "car1".
		if ((mGlassObject == null) && !LevelController.levelComplete) {
			carObject = GameObject.Find ("car1");
			if (carObject.name == "car1") {
				gameObject.GetComponent<AudioSource>().Play();
				exhaust = Instantiate (Resources.Load ("Exhaust")) as GameObject;
				StartCoroutine (carDamaged ());
				LevelController.isGamePaused = true;
			}
		}
	}
	IEnumerator carDamaged(){
		yield return new WaitForSeconds(2);
		isCarDamaged = true;
	}
	}
