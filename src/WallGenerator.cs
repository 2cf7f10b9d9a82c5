/*
 * On start, clones one randomly chosen template from wallList under this object and activates it.
 * The clone keeps the template's own x, with y and z set to 0 and unit scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class WallGenerator : MonoBehaviour {

	[SerializeField]
	private List<GameObject> wallList;
	// Use this for initialization
	void Start () {
		int rnd = Random.Range(0, wallList.Count);
		WallGenerate(wallList[rnd], wallList[rnd].transform.localPosition.x);
	}
	
	private void WallGenerate(GameObject ga, float x){
		GameObject _go = GameObject.Instantiate(ga) as GameObject;
		_go.transform.SetParent(transform, true);
		_go.transform.localScale = new Vector3(1, 1, 1);
		_go.transform.localPosition = new Vector3(x, 0, 0);
		_go.gameObject.SetActive(true);
	}
}
