/*
 * Holds one static stage number, zero by default, needing no instance.
 */
using UnityEngine;

public class CircleManager : MonoBehaviour {
	public static int			StageNumber = 0;
}
