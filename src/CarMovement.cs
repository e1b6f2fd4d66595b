/*
 * Drives the car from the static LevelController.race and LevelController.brake flags by rewriting
 * its WheelJoint2D motors each frame. The same Update also zooms the main camera with speed, pays
 * coins for flips and spawns a "hadle" object behind the camera when the car rolls backward.
 */
using UnityEngine;
using System.Collections;

public class CarMovement: MonoBehaviour {
	public float truckSpeed;
	public float maxtarque;
	public float h;

	private WheelJoint2D[] wheelJoint;
	private JointMotor2D motor1;
	private JointMotor2D motor2;
	private int count;
	private float eIdleVolume = 0.5f;
	public static AudioSource idleEngine = null;
	private GameObject forBtn;
	private GameObject revBtn;
	private float lastPosition;
	public static bool forward;
	public static bool reverse;
	public AudioSource engineSound;
	public AudioSource engineIdle;
	private float eSoundVolume;
	private bool avoidHadle;
	private float completeAngle = 360;
	private bool flip;
	private float diffAngle;
	private static int countFlip;
	public AudioClip[] fuelSound;
	public static bool gotFuel;

	// Use this for initialization
	void Start () {
	
		// Index 0 is driven during race and index 1 during brake, so at least two WheelJoint2D
		// components are needed.
		wheelJoint = gameObject.GetComponents<WheelJoint2D>();
		StartCoroutine (avoidhadle ());
	}
	
	// Update is called once per frame
	void Update () {
		// Size grows 0.01 per frame at x velocity of 10 or more up to size 11, and shrinks 0.02 at
		// velocity of 10 or less down to size 8; at exactly 10 both run, a net shrink of 0.01.
		if(gameObject.GetComponent<Rigidbody2D> ().velocity.x >= 10 && GameObject.Find("Main Camera") && Camera.main.orthographicSize <=11)
		{
			Camera.main.orthographicSize = Camera.main.orthographicSize + 0.01f;
		}
		if (GameObject.Find ("Main Camera") && Camera.main.orthographicSize >= 8) 
		{
			if(gameObject.GetComponent<Rigidbody2D> ().velocity.x <= 10)
			{
				Camera.main.orthographicSize = Camera.main.orthographicSize - 0.02f;
			}
		}
		//change direction
		if (gameObject.GetComponent<Rigidbody2D>().velocity.x < 0) {
			
			// Spawns only while rolling backward slower than 0.7, at least a second after start,
			// with no clone present; lastPosition pins the clone 30 units left of the camera's
			// spawn x.
			if (gameObject.GetComponent<Rigidbody2D>().velocity.x >= -0.7 && avoidHadle && !GameObject.Find ("hadle(Clone)")) {
		
				lastPosition = Camera.main.transform.position.x;
				Instantiate(Resources.Load ("hadle"));
				GameObject.Find ("hadle(Clone)").transform.position = new Vector2(Camera.main.transform.position.x - 30, Camera.main.transform.position.y);


			}
		} 
		//change direction
		if (GameObject.Find ("hadle(Clone)")) {
			GameObject.Find ("hadle(Clone)").transform.position = new Vector2(lastPosition- 30, Camera.main.transform.position.y);
		} 
		// The clone is destroyed once the camera moves 30 units right of that spawn point.
		if (Camera.main.transform.position.x >= lastPosition + 30) {
			Destroy(GameObject.Find ("hadle(Clone)"));
		}
	
		diffAngle = completeAngle - transform.localEulerAngles.z;
		//flip
		if (transform.localEulerAngles.z >= 305) {
			flip = true;
		} else if (transform.localEulerAngles.z > 0) {
			if(transform.localEulerAngles.z <= 20)
			{
				flip = false;
			}
		} 
		
		// A diffAngle of 300 to 360 means z is 0 to 60; flip was just cleared for z in (0, 20], so
		// a pending flip pays 100 coins at z of 0 or above 20.
		if (diffAngle <= completeAngle && diffAngle>=300 && flip) 
		{
			countFlip++;
			int val;
			val = PlayerPrefs.GetInt("Coins", 0);
			PlayerPrefs.SetInt("Coins", val + 100);
			flip = false;
		}
		if (LevelController.race)
		{
			// count toggles between 0 and 1 as control moves between brake and race, restarting
			// truckSpeed at 10 on each switch.
			if (count == 1) {
				truckSpeed = 10;
				count = 0;
			
			}
			if (truckSpeed <= 20000) {
				truckSpeed = truckSpeed + 10;
			} 
			motor1 = wheelJoint [0].motor;
			motor1.motorSpeed = -5000;
			if (maxtarque <= 40) {
				maxtarque = maxtarque + 5;
			}
			motor1.maxMotorTorque = 100;
			wheelJoint [0].motor = motor1;
		
		} else if (LevelController.brake) {
			if (count == 0) {
				truckSpeed = 10;
				count++;
			}
			if (truckSpeed <= 20000) {
				truckSpeed = truckSpeed + 10;
			} if (maxtarque <= 40)
			{
				maxtarque = maxtarque + 5;
			} if (gameObject.GetComponent<Rigidbody2D> ().velocity.x <= -5) {
				maxtarque = 0;
			}
			motor2 = wheelJoint [1].motor;
			motor2.motorSpeed = 5000;
			motor2.maxMotorTorque = 100;
			wheelJoint [1].motor = motor2;
			
		}  else {
			
			motor1 = wheelJoint [0].motor;
			motor1.motorSpeed = truckSpeed;
			maxtarque = 0.5f;
			motor1.maxMotorTorque = maxtarque;
			wheelJoint [0].motor = motor1;
			motor2 = wheelJoint [1].motor;
			motor2.motorSpeed = truckSpeed;
			motor2.maxMotorTorque = maxtarque;
			wheelJoint [1].motor = motor2;
			}
		
		
	}
	IEnumerator avoidhadle(){
		yield return new WaitForSeconds(1);
		avoidHadle = true;
	}
	void OnTriggerEnter2D(Collider2D obj){
		if(obj.gameObject.name == "FuelTank" && !gotFuel)
		{
			gotFuel = true;
		}
	}
}
