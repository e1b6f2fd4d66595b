using UnityEngine;

[System.Serializable]
public partial class destructionController : MonoBehaviour
{
	public GameObject remains;
	
	// Use this for initialization
	public void Start()
	{
		
	}
	
	// Update is called once per frame
	public void Update()
	{
		if (Input.GetKey(KeyCode.Space))
		{
			// Remains take this object's pose before it is destroyed.
			Instantiate(remains, this.transform.position, this.transform.rotation);
			Destroy(this.gameObject);
		}
	}
}
