using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The run's shared state. The manager that moves the ground pieces is not in this project.
/// </summary>
public class MoveManager : MonoBehaviour {
	// The top of each enemy's speed factor.
	public static float Speed = 2f;
	public static bool PauseFlg;
	public static bool GameOverFlg;
	public static bool GameStartFlg;
	public static bool DebugFlg;
	public static float RotateCameraCurrent;
	public static int PrevGimmick;
	// The stage's weighted pool of Enemy.EnemyType values; by default each value once.
	public static List<int> GimmickProbList = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25 };
}
