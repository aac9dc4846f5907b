/*
 * Rate prompt handlers: rating stores rateus as 2, opens the store page and hides the dialog,
 * while later only hides it.
 */
using UnityEngine;

public class rateusDialogue : MonoBehaviour {

	
	void Start () {
	
	}
	

	void Update () {
	
	}


	public void rateusBtn(){

		PlayerPrefs.SetInt("rateus",2);
		
		PlayerPrefs.Save();
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.indian.railway.train.simulator ");
		
		gameObject.SetActive (false);

	}


	public void laterBtn(){

		gameObject.SetActive (false);

	}

}
