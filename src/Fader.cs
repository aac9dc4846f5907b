using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen fade: brings the alpha of this object's Image to 1 (FadeIn) or 0 (FadeOut) over
/// the given seconds of scaled time.
/// </summary>
public class Fader : MonoBehaviour {

	public static Fader Instance;
	Image image;
	float target;
	float speed;

	void Awake () {
		Instance = this;
		image = GetComponent<Image> ();
		target = image.color.a;
	}

	void Update () {
		Color color = image.color;
		color.a = Mathf.MoveTowards (color.a, target, speed * Time.deltaTime);
		image.color = color;
	}

	public void FadeIn (float seconds) {
		Fade (1f, seconds);
	}

	public void FadeOut (float seconds) {
		Fade (0f, seconds);
	}

	void Fade (float alpha, float seconds) {
		target = alpha;
		speed = 1f / seconds;
	}
}
