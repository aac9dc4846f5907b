/*
 * Handles a crane pickup and drop of bricks through trigger contact and the top tool slider. A low
 * slider on a bricks trigger picks them up once, resets the sliders, hides the brick bars, fades
 * the screen and notifies GameManager. A high slider then counts as a drop on bounds in level 2,
 * or on the truck loading area in levels 4, 5, 7 and 8, where lifting anywhere else loses instead.
 */
using UnityEngine;
using System.Collections;

public class bricksController : MonoBehaviour {

	/// <summary>
	/// Set on pickup so the pickup runs only once; it also gates the loss check below.
	/// </summary>
	bool once;
	public GameObject bricks;
	/// <summary>
	/// Set by the first drop or loss, so only one of them fires.
	/// </summary>
	bool destCheck;

	void Start () {
	
	}
	

	void Update () {
	
	}

	/// <summary>
	/// Starts the fade-in after 0.1 s, then the fade-out 0.6 s later.
	/// </summary>
	IEnumerator fade () {
		
		yield return new WaitForSeconds(0.1f);
		Fader.Instance.FadeIn(0.5f);
		
		yield return new WaitForSeconds(0.6f);
		Fader.Instance.FadeOut(0.8f);
		
	}

	void OnTriggerStay(Collider other){
	
		// OnTriggerStay repeats every physics step while the colliders touch, so the once flag is
		// what stops this from firing again.
		if(other.gameObject.CompareTag("bricks") && GameObject.Find("SliderToolTop").GetComponent<UnityEngine.UI.Slider>().value < 20f && once == false){
		
			once = true;
			bricks.SetActive(true);
			GameObject.Find("SliderToolBase").GetComponent<UnityEngine.UI.Slider>().value = 7f;
			GameObject.Find("SliderToolTop").GetComponent<UnityEngine.UI.Slider>().value = -4f;
			GameObject.Find("SliderToolMiddle").GetComponent<UnityEngine.UI.Slider>().value = 25f;
			GameObject.Find("pickdropmp3").GetComponent<AudioSource>().Play();

			GameObject[] brickbars = GameObject.FindGameObjectsWithTag("brickBar");

			foreach(GameObject bar in brickbars){
				
				bar.SetActive(false);
			
			}

			StartCoroutine(fade());

			GameObject.Find("GameManager").SendMessage("destinationActivated");

		}

		if(GameManager.Instance.CurrentLevel == 2){
			
			if(other.gameObject.CompareTag("bounds") && GameObject.Find("SliderToolTop").GetComponent<UnityEngine.UI.Slider>().value > 60f && destCheck == false){
				
				destCheck = true;

				GameObject.Find("pickdropmp3").GetComponent<AudioSource>().Play();

				GameObject.Find("GameManager").SendMessage("destinationActivated");
				bricks.SetActive(false);
			}
		}

		if(GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 7 || GameManager.Instance.CurrentLevel == 8){
		
			if(other.gameObject.CompareTag("TruckLoadingArea") && GameObject.Find("SliderToolTop").GetComponent<UnityEngine.UI.Slider>().value > 60f && destCheck == false){
				
				destCheck = true;

				// Unlike level 2, the bricks stay active here, and this flag is what records the
				// drop.
				GameManager.Instance.donewithDroping = true;

				GameObject.Find("pickdropmp3").GetComponent<AudioSource>().Play();

				GameObject.Find("GameManager").SendMessage("destinationActivated");

			}

			// In levels 4, 5, 7 and 8, raising the top slider past 60 away from the loading area
			// after pickup and before the drop loses the level.
			if(!other.gameObject.CompareTag("TruckLoadingArea") && GameObject.Find("SliderToolTop").GetComponent<UnityEngine.UI.Slider>().value > 60f && once == true && destCheck == false){

				destCheck = true;
				bricks.SetActive(false);
				GameManager.Instance.GameStatus = "Loose";

				GameObject.Find("pickdropmp3").GetComponent<AudioSource>().Play();
				GameObject.Find("GameManager").SendMessage("OnLevelStatus");
			}

		}
	
	}

}
