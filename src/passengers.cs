/*
 * Checks a train's stops at pick and drop zones by reading SliderForTrainSpeed. Staying in a
 * "pick" or "drop" trigger at a speed below 2 sends PickupDestination to GameManager. Leaving one
 * at a speed above 2.1 sets GameStatus to "Loose" and sends OnLevelCheck. Each of the four flags
 * is set on first use and never cleared, so each outcome fires at most once per zone tag, and a
 * second zone with the same tag is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class passengers : MonoBehaviour
{
    bool isPick;
    bool isDrop;
    bool isExitPick;
    bool isExitDrop;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.CompareTag("pick") && isPick==false && GameObject.Find("SliderForTrainSpeed").GetComponent<Slider>().value < 2)
        {
            isPick = true;
            GameObject.Find("GameManager").SendMessage("PickupDestination");
            Debug.Log("pick passengers");
        }
        else if (other.gameObject.CompareTag("drop") && isDrop == false && GameObject.Find("SliderForTrainSpeed").GetComponent<Slider>().value < 2)
        {
			isDrop = true;
            GameObject.Find("GameManager").SendMessage("PickupDestination");
            Debug.Log("drop passengers");
        }
    }
    void OnTriggerExit(Collider other)
    {
        // Leaving at a speed from 2 to 2.1 inclusive neither stops the train nor fails the level.
        if (other.gameObject.CompareTag("pick") && isExitPick == false && GameObject.Find("SliderForTrainSpeed").GetComponent<Slider>().value >2.1f )
        {
            isExitPick = true;
            GameManager.Instance.GameStatus = "Loose";
            GameObject.Find("GameManager").SendMessage("OnLevelCheck");
            Debug.Log("pick passengers");
        }
        else if (other.gameObject.CompareTag("drop") && isExitDrop == false && GameObject.Find("SliderForTrainSpeed").GetComponent<Slider>().value > 2.1f)
        {
            isExitDrop = true;
			GameManager.Instance.GameStatus = "Loose";
            GameObject.Find("GameManager").SendMessage("OnLevelCheck");
            Debug.Log("drop passengers");
        }
    }
}
