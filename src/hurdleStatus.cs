using UnityEngine;

public class hurdleStatus : MonoBehaviour
{
    bool isonce;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    /// <summary>
    /// isonce stops repeated Player contacts from reporting the loss more than once.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player") && isonce ==false)
        {
            isonce = true;
            GameManager.Instance.GameStatus = "Loose";
            GameObject.Find("GameManager").SendMessage("OnLevelCheck");

        }
    }
}
