using UnityEngine;
using UnityEngine.UI;

public class Baloon : MonoBehaviour {
	
	[SerializeField]
	private GameObject frog;
	[SerializeField]
	private Text tutorialText;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The text is set before showing, so the balloon never appears with old text.
	/// </summary>
	public void TextSet(string tx){
		tutorialText.text = tx;
		gameObject.SetActive(true);
	}
}
