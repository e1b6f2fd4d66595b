using UnityEngine;

[System.Serializable]
public partial class cubeController : MonoBehaviour
{
	public GameObject cubePrefab;
	public GameObject cubeCurrent;
	
	// Use this for initialization
	public void Start()
	{
		
	}
	
	// Update is called once per frame
	public void Update()
	{
		
	}

	public void OnGUI()
	{
		// A destroyed object compares equal to null, so the button returns after Space.
		if (cubeCurrent == null)
		{
		if (GUI.Button(new Rect (10,10,170,50), "New Object")) {
		        cubeCurrent = (GameObject)Instantiate (cubePrefab);
		}
		}
		else
		    GUI.Box(new Rect (10,10,170,50), "Press Space!");
	}
}
