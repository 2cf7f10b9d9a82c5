/*
 * Shows a result screen from static fields set before this scene loads. Clear picks the message
 * and hides the next button on failure, Star turns on up to three star objects, and StageNumber
 * becomes the title. The shared ButtonFlg lets only the first button tap start a fade and scene
 * load.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultManager : MonoBehaviour {

	[SerializeField] GameObject	NextButton;
	[SerializeField] GameObject	RetryButton;
	[SerializeField] GameObject	StageButton;
	[SerializeField] Text		StageNumberText;
	[SerializeField] Text		resultText;
	[SerializeField] GameObject	stageStar;
	[SerializeField] GameObject	stageStar2;
	[SerializeField] GameObject	stageStar3;
	public static bool			Clear;
	public static int			StageNumber = 0;
	public static bool			ButtonFlg;
	public static int 			Star;

	void Start() {
		ButtonFlg = false;

		if (Clear == false) {
			resultText.text = "Failed";

			NextButton.SetActive (false);
		} else {
			resultText.text = "Excellent!!";
		} 

		// Stage 50 hides the next button even after a clear.
		if (StageNumber == 50) {
			NextButton.SetActive (false);
		}

		if (Star >= 1) {
			stageStar.SetActive (true);
		} 

		if (Star >= 2) {
			stageStar2.SetActive (true);
		} 

		if (Star >= 3) {
			stageStar3.SetActive (true);
		} 

		MainManager.ShowInterstitial();
	}

	void Update() {
		StageNumberText .text = "Stage " + StageNumber.ToString ();
	}

	public void NextButtonTap() {
		// ButtonFlg is reset only in Start, so later taps are ignored until this scene loads
		// again.
		if (ButtonFlg == true) {
			return;
		}

		ButtonFlg = true;
		// This increments CircleManager.StageNumber, not this class's StageNumber, before loading
		// Game.
		CircleManager.StageNumber++;
		SceneChange("Game");

	}

	public void RetryButtonTap() {
		if (ButtonFlg == true) {
			return;
		}

		ButtonFlg = true;
		SceneChange ("Game");
	}

	public void StageButtonTap() {
		if (ButtonFlg == true) {
			return;
		}

		ButtonFlg = true;
		SceneChange ("Stage");
	}

	void SceneChange(string SceneName) {
		ScreenFadeManager fadeManager = ScreenFadeManager.Instance;

		// The scene loads only in the fade's completion callback, after the 0.3 second fade.
		fadeManager.FadeOut (0.3f, Color.black, () => {
			Application.LoadLevel(SceneName);
		});
	}
}
