/*
 * Paged help dialog. OpenButton shows page one and, once the game has started, pauses it through
 * Time.timeScale and MoveManager.PauseFlg. The Right and Left buttons swap the visible page and
 * update the "n / total" label, and CloseButton hides the current page and unpauses. HelpCount is
 * static, so all instances share the current page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HelpManager : MonoBehaviour {

	[SerializeField]
	private List<GameObject> helpDialogList;

	public static int HelpCount;

	[SerializeField]
	private Text pageText;

	public void OpenButton() {
		if (MoveManager.GameOverFlg) {
			return;
		}
		if(MoveManager.GameStartFlg){
			Time.timeScale = 0;
			MoveManager.PauseFlg = true;
		}
		HelpCount = 0;
		helpDialogList [HelpCount].SetActive (true);
		pageText.gameObject.SetActive(true);
		pageText.text = (HelpCount + 1) + " / " + helpDialogList.Count;

	}

	public void CloseButton() {
		helpDialogList [HelpCount].SetActive (false);
		Time.timeScale = 1;
		MoveManager.PauseFlg = false;
		pageText.gameObject.SetActive(false);
	}

	public void RightButton() {
		helpDialogList [HelpCount].SetActive (false);
		HelpCount++;
		helpDialogList [HelpCount].SetActive (true);
		pageText.text = (HelpCount + 1) + " / " + helpDialogList.Count;

	}

	public void LeftButton() {
		helpDialogList [HelpCount].SetActive (false);
		HelpCount--;
		helpDialogList [HelpCount].SetActive (true);
		pageText.text = (HelpCount + 1) + " / " + helpDialogList.Count;


	}
}
