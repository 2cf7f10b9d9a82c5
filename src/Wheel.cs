/*
 * Launches a wheel once its parent drops below startPosition on y. For chargeTime seconds it adds
 * LineManager.Speed to its y each frame, then subtracts 1.5 times that with the Rotate component
 * enabled. The Animator is disabled in both phases. With rndFlg set, Start mirrors smallParent
 * horizontally at random.
 */
using UnityEngine;

public class Wheel : MonoBehaviour {
	[SerializeField]
	private GameObject parentObject;
	[SerializeField]
	private GameObject smallParent;
	private bool startFlg;
	[SerializeField]
	private bool rndFlg;
	[SerializeField]
	private float startPosition = 260;
	[SerializeField]
	private float chargeTime = 0.7f;

	[SerializeField]
	private Rotate rotate;
	[SerializeField]
	private Animator anim;

	// Use this for initialization
	void Start () {
		if (rndFlg) {
			int rnd = Random.Range (-1, 1);
			rnd = rnd != 0 ? -1 : 1;
			smallParent.transform.localScale = new Vector3(rnd, 1, 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// startFlg latches, so after the trigger the parent's position is no longer checked.
		if (!startFlg) {
			Vector3 pos = parentObject.transform.localPosition;
			if(pos.y < startPosition){
				startFlg = true;
			}
		}

		if (startFlg) {
			chargeTime -= Time.deltaTime;
			if(chargeTime < 0){
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - (LineManager.Speed * 1.5f), transform.localPosition.z);
				rotate.enabled = true;
				anim.enabled = false;
			}else{
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + LineManager.Speed, transform.localPosition.z);
				anim.enabled = false;
			}
		}
	}
}
