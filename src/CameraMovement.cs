using UnityEngine;

public class CameraMovement : MonoBehaviour {

	private GameObject car;
	private float cameraSize;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		cameraSize = Camera.main.orthographicSize;
		// Keeps the last found car when "car1" is missing this frame.
		if (GameObject.Find("car1")) 
		{
			car = GameObject.Find("car1");
		}
		// Sits 6 units right of and 1.75 units above the car and keeps its own z.
		transform.position = new Vector3 (car.transform.position.x+6,car.transform.position.y+1.75f,transform.position.z);
	}
}
