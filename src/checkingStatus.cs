/*
 * Checkpoint pickup that, on first Player contact, plays a sound, moves the pickup effect here,
 * calls levelChecking on GameManager and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkingStatus : MonoBehaviour {
	
	bool isonce;

	void Start () {
	
	}
	

	void Update () {

	}

	void OnTriggerEnter(Collider other){
		
		if (other.gameObject.tag == "Player" && isonce == false) {
			
			isonce = true;
			GameObject.Find("coinsSound").GetComponent<AudioSource>().Play();
			GameObject.Find("pickupEffect").transform.localPosition = gameObject.transform.position;
			GameObject.Find("GameManager").SendMessage("levelChecking");
			Destroy(gameObject);
			
		}
		
	}
}
