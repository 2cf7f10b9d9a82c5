/*
 * One ground segment that spawns one or two hazards as its children when it starts, but only when
 * Number is above 2. The kind is drawn from MoveManager.GimmickProbList, a shared list of
 * EnemyType values in which a repeated value is more likely to be picked. MoveManager.PrevGimmick
 * carries the previous pick across segments, so opposite walls or two Change gimmicks do not
 * follow each other. Spawned enemies are kept so that EnemyActive can later release the Rock ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ground : MonoBehaviour {

	public Enemy enemy;
	[SerializeField]
	private List<Enemy> enemyList;
	private List<Enemy> myEnemyList = new List<Enemy>();
	public BoxCollider boxCollider;

	/// <summary>
	/// Initialize must run before Start, for example right after Instantiate, or Number stays 0 and
	/// nothing spawns.
	/// </summary>
	public int Number{ get; private set; }

	public void Initialize(int num){
		Number = num;
	}

	// Use this for initialization
	void Start () {
		if (Number > 2) {
			GenerateEnemy ();
		}
	}

	void GenerateEnemy(){
		int rnd = Random.Range (0, enemyList.Count);
		// A uniform index into the shared list: a value listed three times is three times as
		// likely as one listed once.
		int rndNumber = Random.Range (0, MoveManager.GimmickProbList.Count);
		rnd = MoveManager.GimmickProbList [rndNumber];
		// Rerolls by calling itself. The early return keeps the rejected pick from spawning or
		// being stored in PrevGimmick.
		if((MoveManager.PrevGimmick == (int)Enemy.EnemyType.Wall && rnd == (int)Enemy.EnemyType.Wall2) || (MoveManager.PrevGimmick == (int)Enemy.EnemyType.Wall2 && rnd == (int)Enemy.EnemyType.Wall) || (MoveManager.PrevGimmick == (int)Enemy.EnemyType.Change && rnd == (int)Enemy.EnemyType.Change)){
			GenerateEnemy ();
			return;
		}
		// The values from Mash_Bird on spawn two enemies, e.g. Mash_Bird spawns a Mash and a Bird.
		if (rnd < (int)Enemy.EnemyType.Mash_Bird) {
			Generate (rnd);
		} else {
			switch ((Enemy.EnemyType)rnd) {

			case Enemy.EnemyType.Mash_Bird:
				Generate ((int)Enemy.EnemyType.Mash);
				Generate ((int)Enemy.EnemyType.Bird);
				break;
			case Enemy.EnemyType.Mash_Bat:
				Generate ((int)Enemy.EnemyType.Mash);
				Generate ((int)Enemy.EnemyType.Bat);
				break;
			case Enemy.EnemyType.Rock_Bird:
				Generate ((int)Enemy.EnemyType.Rock);
				Generate ((int)Enemy.EnemyType.Bird);
				break;
			case Enemy.EnemyType.Rock_Bat:
				Generate ((int)Enemy.EnemyType.Rock);
				Generate ((int)Enemy.EnemyType.Bat);
				break;
			case Enemy.EnemyType.Needle_Bird:
				Generate ((int)Enemy.EnemyType.Needle);
				Generate ((int)Enemy.EnemyType.Bird);
				break;
			case Enemy.EnemyType.Needle_Bat:
				Generate ((int)Enemy.EnemyType.Needle);
				Generate ((int)Enemy.EnemyType.Bat);
				break;
			case Enemy.EnemyType.Spyder1_Mash:
				Generate ((int)Enemy.EnemyType.Spider1);
				Generate ((int)Enemy.EnemyType.Mash);
				break;
			case Enemy.EnemyType.Spyder1_Needle:
				Generate ((int)Enemy.EnemyType.Spider1);
				Generate ((int)Enemy.EnemyType.Needle);
				break;
			case Enemy.EnemyType.Rock_Needle2:
				Generate ((int)Enemy.EnemyType.Rock);
				Generate ((int)Enemy.EnemyType.Needle2);
				break;
			case Enemy.EnemyType.Mash_Needle2:
				Generate ((int)Enemy.EnemyType.Mash);
				Generate ((int)Enemy.EnemyType.Needle2);
				break;
			case Enemy.EnemyType.Hedgehog_Needle2:
				Generate ((int)Enemy.EnemyType.Hedgehog);
				Generate ((int)Enemy.EnemyType.Needle2);
				break;
			case Enemy.EnemyType.Centipede_Needle2:
				Generate ((int)Enemy.EnemyType.Centipede);
				Generate ((int)Enemy.EnemyType.Needle2);
				break;
			}
		}
		// Stores the drawn value, for example Mash_Bird rather than Mash, so the next segment's
		// check compares against the pair.
		MoveManager.PrevGimmick = rnd;
	}

	/// <summary>
	/// Clones enemyList[rnd] and sets it up. Every kind except Wall, Wall2 and Change gets a random
	/// x between -180 and 180 and keeps the prefab's y and z; those three keep the prefab's x.
	/// After a pair is spawned, the enemy field holds the second clone, for example the Bird of
	/// Mash_Bird.
	/// </summary>
	private void Generate(int rnd){
		if (rnd == (int)Enemy.EnemyType.Needle) {
			float x = Random.Range (-180f, 180f);
			Enemy _enemy = GameObject.Instantiate(enemyList[rnd]) as Enemy;
			// The world position is kept while reparenting, but the local scale and position are
			// overwritten just below.
			_enemy.transform.SetParent (transform, true);
			_enemy.transform.localScale = enemyList [rnd].transform.localScale;
			if (rnd != (int)Enemy.EnemyType.Wall && rnd != (int)Enemy.EnemyType.Wall2 && rnd != (int)Enemy.EnemyType.Change) {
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
			if (rnd != (int)Enemy.EnemyType.Wall && rnd != (int)Enemy.EnemyType.Wall2 && rnd != (int)Enemy.EnemyType.Change) {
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
	/// Destroyed enemies compare equal to null under Unity's equality, so they are skipped. Turning
	/// on gravity and rockFlg lets each Rock start moving in Enemy.Rock.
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
