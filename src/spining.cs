/*
 * Scrolls this object's material texture vertically while GameManager.Instance.startWheelSpining
 * is true, with wheelSpiningDirecton choosing the sign.
 */
using UnityEngine;

public class spining : MonoBehaviour
{
    Renderer rend;
    public float scrollSpeed = 0.3F;
    // Use this for initialization
    void Start ()
    {
        rend = GetComponent<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(GameManager.Instance.startWheelSpining)
        {
            // The offset comes from Time.time, not a running sum, so at 0.3 and 10 seconds it is
            // 3.
            float offset = Time.time * scrollSpeed;
            if (!GameManager.Instance.wheelSpiningDirecton)
            {
                rend.material.mainTextureOffset = new Vector2(0f, -offset);
            }
            else
            {
                rend.material.mainTextureOffset = new Vector2(0f, offset);
            }
        }
	}
}
