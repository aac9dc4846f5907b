using UnityEngine;

public class dropPlayer : MonoBehaviour
{
    bool isOnce = false;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    /// <summary>
    /// The first contact with an "env" collider loses the level. isOnce blocks repeat reports.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("env") && !isOnce)
        {
            isOnce = true;
            GameManager.Instance.GameStatus = "Loose";
            GameObject.Find("GameManager").SendMessage("OnLevelCheck");
        }
    }
}
