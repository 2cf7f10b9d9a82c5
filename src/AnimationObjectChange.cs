/*
 * Swaps one GameObject for another once the animator's layer-0 state has played past changeTime,
 * where 1 means one full pass. Frames where the animator has no controller are skipped.
 */
using UnityEngine;

public class AnimationObjectChange : MonoBehaviour {
	[SerializeField]
	private Animator firstAnim;
	[SerializeField]
	private GameObject firstObject;
	[SerializeField]
	private GameObject secondObject;
	[SerializeField]
	private float changeTime = 1f;

	private AnimatorStateInfo firstTutaAnimInfo;
	
	// Update is called once per frame
	void Update () {
		if (firstAnim.runtimeAnimatorController!=null) {
			firstTutaAnimInfo = firstAnim.GetCurrentAnimatorStateInfo(0);
			if (firstTutaAnimInfo.normalizedTime >= changeTime) {
				firstObject.SetActive(false);
				secondObject.SetActive(true);
			}
		}
	}
}
