using UnityEngine;

public class AboutScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void onClickBack()
	{
		// Loads the scene at build index 0.
		Application.LoadLevel (0);
	}
}
