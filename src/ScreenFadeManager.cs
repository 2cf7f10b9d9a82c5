using UnityEngine;
using UnityEngine.UI;

public class ScreenFadeManager : Cross.Singleton<ScreenFadeManager> {

	// Covers the whole screen.
	[SerializeField]
	private Image fadeImage;
	private float fadeTime;
	private float fadeTimer;
	private Color fadeColor;
	private System.Action fadeComplete;

	/// <summary>
	/// Fades the image from transparent to color over time seconds, then runs onComplete once.
	/// </summary>
	public void FadeOut(float time, Color color, System.Action onComplete) {
		fadeTime = time;
		fadeTimer = 0;
		fadeColor = color;
		fadeComplete = onComplete;
		fadeImage.color = new Color (color.r, color.g, color.b, 0f);
	}

	// Update is called once per frame
	void Update () {
		if (fadeComplete == null) {
			return;
		}
		fadeTimer += Time.deltaTime;
		float rate = fadeTimer < fadeTime ? fadeTimer / fadeTime : 1f;
		fadeImage.color = new Color (fadeColor.r, fadeColor.g, fadeColor.b, fadeColor.a * rate);
		if (rate >= 1f) {
			System.Action complete = fadeComplete;
			fadeComplete = null;
			complete ();
		}
	}
}
