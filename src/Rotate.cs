using UnityEngine;

public class Rotate : MonoBehaviour {

	// Degrees about z per frame.
	[SerializeField]
	private float angle = -10f;

	// Update is called once per frame
	void Update () {
		transform.Rotate (new Vector3 (0f, 0f, angle));
	}
}
