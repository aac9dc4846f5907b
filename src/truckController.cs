using UnityEngine;

public class truckController : MonoBehaviour
{
    bool once;
    int Goals;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    /// <summary>
    /// The Player touching the truck loses the level once. This reports through OnLevelStatus, not
    /// OnLevelCheck.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && once ==false)
        {
            once = true;
            GameManager.Instance.GameStatus = "Loose";
            GameObject.Find("GameManager").SendMessage("OnLevelStatus");
        }
    }
}
