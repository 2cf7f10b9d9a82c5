/*
 * Each frame checks the first animator's layer-0 progress and, once the current state is 99%
 * played, gives it the second animator's controller to play next.
 */
using UnityEngine;

public class AnimationChange : MonoBehaviour {
		protected AnimatorStateInfo firstTutaAnimInfo;

	[SerializeField]private Animator firstTutaAnim;
	[SerializeField]private Animator secondTutaAnim;

	// Update is called once per frame
	void Update () {
			firstTutaAnimInfo = firstTutaAnim.GetCurrentAnimatorStateInfo(0);
			if (firstTutaAnimInfo.normalizedTime >= 0.99f) {
				firstTutaAnim.runtimeAnimatorController = secondTutaAnim.runtimeAnimatorController;
			}
	}
}
