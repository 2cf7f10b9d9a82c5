using UnityEngine;
using System.Collections.Generic;

public class Ground : MonoBehaviour {

	public Enemy enemy;
	[SerializeField]
	private List<Enemy> enemyList;
	private List<Enemy> myEnemyList = new List<Enemy>();
	public BoxCollider boxCollider;

	public int Number{ get; private set; }

	public void Initialize(int num){
		Number = num;
	}

	// Use this for initialization
	void Start () {
		// Pieces numbered 0 to 2 never spawn enemies, which leaves a clear start.
		if (Number > 2) {
			GenerateEnemy ();
		}
	}

	void GenerateEnemy(){
		int rnd = Random.Range (0, enemyList.Count);
		// GimmickProbList is a weighted pool: repeating a value raises its chance.
		int rndNumber = Random.Range (0, MoveManager.GimmickProbList.Count);
		rnd = MoveManager.GimmickProbList [rndNumber];
		// Rerolls to avoid Wall after Wall2 (or the reverse) and two Change pieces in a row. The
		// pool must hold some other value, or the recursion never ends.
		if((MoveManager.PrevGimmick == 11 && rnd == 12) || (MoveManager.PrevGimmick == 12 && rnd == 11) || (MoveManager.PrevGimmick == 13 && rnd == 13)){
			GenerateEnemy ();
			return;
		}
		// Values 14–25 spawn two enemies, e.g. 14 (Mash_Bird) spawns 0 Mash and 3 Bird.
		if (rnd < 14) {
			Generate (rnd);
		} else {
			switch (rnd) {

			case 14:
				Generate (0);
				Generate (3);
				break;
			case 15:
				Generate (0);
				Generate (6);
				break;
			case 16:
				Generate (7);
				Generate (3);
				break;
			case 17:
				Generate (7);
				Generate (6);
				break;
			case 18:
				Generate (8);
				Generate (3);
				break;
			case 19:
				Generate (8);
				Generate (6);
				break;
			case 20:
				Generate (4);
				Generate (0);
				break;
			case 21:
				Generate (4);
				Generate (8);
				break;
			case 22:
				Generate (7);
				Generate (9);
				break;
			case 23:
				Generate (0);
				Generate (9);
				break;
			case 24:
				Generate (1);
				Generate (9);
				break;
			case 25:
				Generate (10);
				Generate (9);
				break;
			}
		}
		// The combined value is stored, so the reroll check compares against it.
		MoveManager.PrevGimmick = rnd;
	}

	private void Generate(int rnd){
		if (rnd == 8) {
			float x = Random.Range (-180f, 180f);
			Enemy _enemy = GameObject.Instantiate(enemyList[rnd]) as Enemy;
			_enemy.transform.SetParent (transform, true);
			_enemy.transform.localScale = enemyList [rnd].transform.localScale;
			if (rnd != 11 && rnd != 12 && rnd != 13) {
				_enemy.transform.localPosition = new Vector3 (x, enemyList [rnd].transform.localPosition.y, enemyList [rnd].transform.localPosition.z);
			} else {
				_enemy.transform.localPosition = new Vector3 (enemyList[rnd].transform.localPosition.x, enemyList [rnd].transform.localPosition.y, enemyList [rnd].transform.localPosition.z);
			}
			_enemy.Initialize (rnd);
			_enemy.gameObject.SetActive (true);
			myEnemyList.Add (_enemy);
			enemy = _enemy;
		} else {
			float x = Random.Range (-180f, 180f);
			Enemy _enemy = GameObject.Instantiate (enemyList [rnd]) as Enemy;
			_enemy.transform.SetParent (transform, true);
			_enemy.transform.localScale = enemyList [rnd].transform.localScale;
			// Wall, Wall2 and Change keep the prefab's x. Other enemies get a random x within
			// ±180, inside the ±190 turn limit.
			if (rnd != 11 && rnd != 12 && rnd != 13) {
				_enemy.transform.localPosition = new Vector3 (x, enemyList [rnd].transform.localPosition.y, enemyList [rnd].transform.localPosition.z);
			} else {
				_enemy.transform.localPosition = new Vector3 (enemyList[rnd].transform.localPosition.x, enemyList [rnd].transform.localPosition.y, enemyList [rnd].transform.localPosition.z);
			}
			_enemy.Initialize (rnd);
			_enemy.gameObject.SetActive (true);
			myEnemyList.Add (_enemy);
			enemy = _enemy;
		}
	}

	/// <summary>
	/// Drops the rocks on this piece. Destroyed entries read as null and are skipped.
	/// </summary>
	public void EnemyActive(){
		for(int i = 0,max = myEnemyList.Count;i < max ;i++){
			if (myEnemyList [i] == null) {
				continue;
			}
			if (myEnemyList[i].enemyType == Enemy.EnemyType.Rock) {
				myEnemyList [i].rigidBody.useGravity = true;
				myEnemyList [i].rockFlg = true;
			}
		}
	}
}
