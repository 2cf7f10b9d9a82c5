/*
 * Holds one static speed, 2 by default, needing no instance.
 */
using UnityEngine;

public class LineManager : MonoBehaviour {
	public static float Speed = 2f;
}
