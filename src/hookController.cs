/*
 * Handles picking up and dropping sand with a tool whose position is read from three UI sliders.
 * While the hook stays in a trigger, the first touch of "sand" with SliderToolTop below 20 sets
 * once and snaps the sliders to fixed values. It also plays a sound, runs a fade, shows level1Mat,
 * shrinks the level's first child and messages GameManager. Raising SliderToolTop above 60 over
 * "bounds" (level 1) or "TruckLoadingArea" (levels 3, 5, 6, 8) then counts as the drop. In those
 * four levels, doing so over anything else after a pick loses. destCheck lets only one drop or
 * loss fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class hookController : MonoBehaviour
{
    /// <summary>
    /// Set on the first sand pick and never cleared in this class, so at most one pick happens per
    /// instance.
    /// </summary>
    bool once;
    /// <summary>
    /// Set by the first drop or loss, so these outcomes are mutually exclusive and fire at most
    /// once.
    /// </summary>
    bool destCheck;
    GameObject controls;
    public GameObject truck;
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
        // OnTriggerStay runs every physics step while overlapping, so once is what keeps the pick
        // from repeating each frame.
        if (other.gameObject.CompareTag("sand") && GameObject.Find("SliderToolTop").GetComponent<Slider>().value < 20 && once == false)
        {
            once = true;
            
            Debug.Log("collision");
            GameObject.Find("SliderToolBase").GetComponent<Slider>().value = 7;
            GameObject.Find("SliderToolTop").GetComponent<Slider>().value = -4;
            GameObject.Find("SliderToolMiddle").GetComponent<Slider>().value = 25;
            GameObject.Find("pickdropmp3").GetComponent<AudioSource>().Play();
            StartCoroutine(fade());
            levelCheckWhenPick();
            GameObject.Find("GameManager").SendMessage("destinationActivated");

        }
        // This level-1 drop tests only destCheck, not once.
        if( GameManager.Instance.CurrentLevel == 1 && other.gameObject.CompareTag("bounds") && GameObject.Find("SliderToolTop").GetComponent<Slider>().value > 60 && destCheck == false)
        {
            destCheck = true;
            GameObject.Find("pickdropmp3").GetComponent<AudioSource>().Play();
            GameObject.Find("level1Mat").GetComponent<MeshRenderer>().enabled = false;
            GameObject.Find("GameManager").SendMessage("destinationActivated");

        }
        // Levels 3, 5, 6 and 8 drop into the truck loading area instead of at bounds.
        if (GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8)
        {
            if (other.gameObject.CompareTag("TruckLoadingArea") && GameObject.Find("SliderToolTop").GetComponent<Slider>().value > 60 && destCheck == false)
            {
                
                destCheck = true;
                // Sets donewithDroping on GameManager so the drop is recorded there before
                // destinationActivated is sent.
                GameManager.Instance.donewithDroping = true;
                GameObject.Find("pickdropmp3").GetComponent<AudioSource>().Play();
                GameObject.Find("GameManager").SendMessage("destinationActivated");

            }
            // While carrying sand (once true) and before the drop, raising SliderToolTop above 60
            // over any other collider loses the level.
            if (!(other.gameObject.CompareTag("TruckLoadingArea")) && GameObject.Find("SliderToolTop").GetComponent<Slider>().value > 60 && once == true && destCheck == false)
            {
                destCheck = true;
                GameObject.Find("level1Mat").GetComponent<MeshRenderer>().enabled = false;
                GameManager.Instance.GameStatus = "Loose";
                GameObject.Find("pickdropmp3").GetComponent<AudioSource>().Play();
                GameObject.Find("GameManager").SendMessage("OnLevelStatus");

            }
            
        }

    }
    /// <summary>
    /// Calls FadeIn with 0.4, waits 0.9 seconds, then calls FadeOut with 0.8.
    /// </summary>
    IEnumerator fade()
    {

        Fader.Instance.FadeIn(0.4f);
        yield return new WaitForSeconds(0.9f);
        Fader.Instance.FadeOut(0.8f);
    }
    /// <summary>
    /// Level 6 shows level1Mat, but it has no child to scale, since only levels 1, 3, 5 and 8 have
    /// a branch here.
    /// </summary>
    void levelCheckWhenPick()
    {
        if (GameManager.Instance.CurrentLevel == 1 || GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8)
        {
            GameObject.Find("level1Mat").GetComponent<MeshRenderer>().enabled = true;
            if (GameManager.Instance.CurrentLevel == 1)
            {
                GameObject.Find("Level-1").transform.GetChild(0).transform.localScale = new Vector3(0.40f, 0.40f, 0.40f);

            }
            if (GameManager.Instance.CurrentLevel == 3)
            {
                GameObject.Find("Level-3").transform.GetChild(0).transform.localScale = new Vector3(0.40f, 0.40f, 0.40f);
            }
            if (GameManager.Instance.CurrentLevel == 5)
            {
                GameObject.Find("Level-5").transform.GetChild(0).transform.localScale = new Vector3(0.40f, 0.40f, 0.40f);
            }
            if (GameManager.Instance.CurrentLevel == 8)
            {
                GameObject.Find("Level-8").transform.GetChild(0).transform.localScale = new Vector3(0.40f, 0.40f, 0.40f);
            }
            
        }
    }
    /// <summary>
    /// Hides level1Mat for the same five levels in which levelCheckWhenPick shows it.
    /// </summary>
    void levelCheckWhenDrop()
    {
        if (GameManager.Instance.CurrentLevel == 1 || GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8)
        {
            GameObject.Find("level1Mat").GetComponent<MeshRenderer>().enabled = false;
           
        }
    }
}
