/*
 * Drives a spline-following train from a speed slider. One second after start, the train is found
 * by tag and frozen. After that, each frame the slider resumes or stops the train. Above
 * GameManager.sliderTempNo it also shows a warning and queues a loss. The displayed speed is
 * measured from the train's movement.
 */
using UnityEngine;
using UnityEngine.UI;

public class craneControls : MonoBehaviour {

	private Vector3 lastPosition = Vector3.zero;
	float sliderValue;
	float speed;
	public GameObject Train;
	public GameObject[] destinations;

	void Start () {

		Invoke("setdefaultSpeed",1f);

	}

	void setdefaultSpeed(){
		
		Train = GameObject.FindGameObjectWithTag ("engine");
		Train.GetComponent<SWS.splineMove>().speed = 0f;
		Train.GetComponent<SWS.splineMove> ().Pause (0f);
		Train.GetComponent<Rigidbody> ().isKinematic = true;
		GameObject.Find("TrainBox2").GetComponent<Rigidbody>().isKinematic = true;

	}

	void Update () {
	
		if (GameObject.Find ("SliderForTrainSpeed") != null) {
			
			sliderValue = GameObject.Find ("SliderForTrainSpeed").GetComponent<Slider> ().value;

			// While the slider is above sliderTempNo, a gameover is queued 3 s later unless one
			// already is. Going back below the limit cancels it.
			if (sliderValue > GameManager.Instance.sliderTempNo) {
				
				GameObject.Find ("warningalert").GetComponent<Text> ().enabled = true;
				
				GameObject.Find ("Speed").GetComponent<Text> ().color = Color.red;
				
				if (!IsInvoking ("gameover"))
					Invoke ("gameover", 3f);
			} else {
				
				GameObject.Find ("warningalert").GetComponent<Text> ().enabled = false;
				
				GameObject.Find ("Speed").GetComponent<Text> ().color = Color.green;
				
				CancelInvoke ("gameover");
			}

			if (sliderValue > 2.0f) {

				Train.GetComponent<SWS.splineMove>().ChangeSpeed (sliderValue);
				Train.GetComponent<SWS.splineMove>().Resume ();

				// Physics runs only while the train moves; stopTrain and setdefaultSpeed make both
				// bodies kinematic again.
				Train.GetComponent<Rigidbody> ().isKinematic = false;
				GameObject.Find("TrainBox2").GetComponent<Rigidbody>().isKinematic = false;

				CancelInvoke ("stopTrain");

				if(GameObject.Find("TrainEngineSound").GetComponent<AudioSource>().isPlaying == false){
				
					GameObject.Find("TrainEngineSound").GetComponent<AudioSource>().Play();

				}
			
			} else {

				// This is queued again every frame the slider stays at or below 2, and rising
				// above 2 cancels every pending call. The first queued call stops the train 2 s
				// after the slider drops.
				Invoke ("stopTrain", 2f);

			}
		
			if (Train != null) {
				
				// Distance over one frame divided by its duration. For example, 0.5 units in 0.02
				// s gives 25 units/s, which shows as 140 km/h after the 5.6 factor and rounding
				// up.
				speed = ((Train.transform.position - lastPosition).magnitude) / Time.deltaTime;
				
				lastPosition = Train.transform.position;

				GameObject.Find ("Speed").GetComponent<Text> ().text = "  "+Mathf.CeilToInt(speed*5.6f).ToString()+" km/h";
			}

		}
	}

	void gameover(){
		
		GameManager.Instance.GameStatus = "Loose";
		GameObject.Find("GameManager").SendMessage("OnLevelCheck");

	
	}

	void stopTrain(){
		
		Train.GetComponent<SWS.splineMove>().Pause (0f);
		Train.GetComponent<Rigidbody> ().isKinematic = true;
		GameObject.Find("TrainBox2").GetComponent<Rigidbody>().isKinematic = true;
		GameObject.Find ("TrainEngineSound").GetComponent<AudioSource> ().Stop ();

	}

}
