/*
 * Drives a vehicle selection screen. Prev and next buttons cycle an index through the bicycles
 * array, move the camera to a fixed spot for indices 0 to 2, show that entry's price and switch
 * between the buy and play buttons by its unlock flag. Buying spends coins from PlayerPrefs and
 * marks the entry unlocked. The index is copied to GameManager.selectedBicycle, which Start resets
 * to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class bicycleSeelction : MonoBehaviour {

	/// <summary>
	/// Selected index, kept within 0 to bicycles.Length - 1 by the wraparound below.
	/// </summary>
	public int count;
	public GameObject[] bicycles;
	AsyncOperation async = null; 
	public Slider FillBar;
	public GameObject Load_Screen;
	int price;

	public GameObject buy;
	public GameObject play;

	void Start () {

		GameManager.Instance.selectedBicycle = 0;
		GameObject.Find("coin").GetComponent<Text> ().text = Preferences.Instance.coinsFunc.ToString();
		GameManager.Instance.isAdappear = false;
	}

	void Update () {

	}

	/// <summary>
	/// Any argument other than prev or next leaves the index unchanged, but the camera, price and
	/// buttons are still refreshed.
	/// </summary>
	public void bicycleNavigation(string str){

		if (str == "prev") {
			
			// Wraps backward, so with three bicycles prev at 0 goes to 2.
			if (count == 0) {
				
				count = bicycles.Length - 1;
			
			} else {
				
				count--;
				
			}
		}

		if (str == "next") {

			// Wraps forward, so with three bicycles next at 2 returns to 0.
			if (count >= bicycles.Length - 1) {

				count = 0;

			} else {

				count++;
			}
		}

		Debug.Log("counter value:"+ count);
		GameManager.Instance.selectedBicycle = count;

		if(count == 1){
			
			iTween.MoveTo(GameObject.Find("Camera"),iTween.Hash("x",207.7f ,"y",23.21f , "z",339.34f,"delay", .3f, "time", 1.0f,"oncomplete", "",
				"oncompletetarget", gameObject ));
			
			// Start clears isAdappear, so the interstitial shows only the first time index 1 is
			// reached after this scene starts.
			if (GameManager.Instance.isAdappear == false) {
				
				GameManager.Instance.isAdappear = true;
				
				HeyZapAdscCall.Instance.ShowHeyzapInterstitialAd ();

			}
		}

		if(count == 2){
			
			iTween.MoveTo(GameObject.Find("Camera"),iTween.Hash("x",224.53f ,"y",23.21f , "z",399.3f,"delay", .3f, "time", 1.0f,"oncomplete", "",
				"oncompletetarget", gameObject ));
		}

		if(count == 0){
			
			iTween.MoveTo(GameObject.Find("Camera"),iTween.Hash("x",224.53f ,"y",23.21f , "z",339.34f,"delay", .3f, "time", 1.0f,"oncomplete", "",
				"oncompletetarget", gameObject ));
		}

		priceFun(count);
		dinosourUnlockFun(count);
	}

	/// <summary>
	/// These prices match the coin amounts that buyButton checks and deducts.
	/// </summary>
	void priceFun(int k){
		if(k == 0){
			
			price = 0;
		}

		if(k == 1){
			
			price = 500;
		}

		if(k == 2){
			
			price = 1000;
		}

		GameObject.Find("Price").GetComponent<Text> ().text = string.Empty +price;
	}

	void dinosourUnlockFun(int k){
		
		if(count == 0){
			
			play.SetActive(true);
			buy.SetActive(false);
		}

		if(count == 1){

			// A value of 0 shows the buy button, and buyButton sets it to 2 on purchase.
			if(Preferences.Instance.Dinosour2 == 0){
			
				buy.SetActive(true);
				play.SetActive(false);
			}else{
				
				play.SetActive(true);
				buy.SetActive(false);
			}
		}

		if(count == 2){
			
			if(Preferences.Instance.Dinosour3 == 0){
				
				buy.SetActive(true);
				play.SetActive(false);
			}else{
				
				play.SetActive(true);
				buy.SetActive(false);
			}

		}
	}

	public void buyButton(){

		if(count == 1){

			// The purchase goes through only when the entry is still at 0 and the saved coin
			// balance covers the cost; otherwise nothing changes.
			if(Preferences.Instance.Dinosour2 == 0 && PlayerPrefs.GetInt("coins") >= 500 ){
			
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-500);
				PlayerPrefs.Save ();
				GameObject.Find("coin").GetComponent<Text> ().text = string.Empty + PlayerPrefs.GetInt("coins");
				Preferences.Instance.Dinosour2 = 2;
				buy.SetActive(false);
				play.SetActive(true);
			}
		}

		if(count == 2){
			
			if(Preferences.Instance.Dinosour3 == 0 && PlayerPrefs.GetInt("coins") >= 1000 ){
				
				PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins")-1000);
				PlayerPrefs.Save ();
				GameObject.Find("coin").GetComponent<Text> ().text = string.Empty + PlayerPrefs.GetInt("coins");
				Preferences.Instance.Dinosour3 = 2;
				buy.SetActive(false);
				play.SetActive(true);
			}
		}

	}

	public void selectBicycle(){

		Load_Screen.SetActive (true);
	}

	public void back(){
		
		Application.LoadLevel (0);
	}

	public void next(){
		
		Application.LoadLevel (2);
	}
}
