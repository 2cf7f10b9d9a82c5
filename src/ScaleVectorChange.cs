/*
 * On start, sets x scale to -1 or 1 at random: the int Range(-1,1) yields only -1 or 0.
 */
using UnityEngine;

public class ScaleVectorChange : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int rnd = Random.Range (-1, 1);
		rnd = rnd != 0 ? -1 : 1;
		transform.localScale = new Vector3(rnd, 1, 1);
	}
}
