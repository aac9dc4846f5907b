using UnityEngine;
using UnityEngine.UI;

public class loading : MonoBehaviour
{
    public Sprite[] spr;
    int count;
	// Use this for initialization
	void Start ()
    {
        loadingbar();
	}
	// Update is called once per frame
	void Update ()
    {
		
	}
    void loadingbar()
    {
        // The integer Random.Range excludes its maximum, so only spr[0] or spr[1] is ever picked.
        // spr needs at least two entries.
        gameObject.GetComponent<Image>().sprite = spr[Random.Range(0,2)];
    }
}
