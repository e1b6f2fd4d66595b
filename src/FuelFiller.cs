using UnityEngine;

public class FuelFiller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only the car body collider ("car1") takes the can; the refill itself is read elsewhere
    /// through CarMovement.gotFuel.
    /// </summary>
    void OnTriggerEnter2D(Collider2D obj)
    {
        if (obj.name == "car1")
        {
            Destroy(gameObject);

        }
    }
}
