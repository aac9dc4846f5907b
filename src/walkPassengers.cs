using UnityEngine;

public class walkPassengers : MonoBehaviour
{
    bool isStartmovement;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Moves 0.8 units per second along local forward, independent of frame rate.
        transform.Translate(new Vector3(0, 0, 0.8f) * Time.deltaTime);    
	}
   
}
