/*
 * Moves one hazard each frame according to its EnemyType and ends the game when it hits the
 * player. Ground spawns it and calls Initialize, and Update sends each frame to a per-type routine
 * unless MoveManager.PauseFlg is set. Most routines bounce between ±SideLimit and flip
 * localScale.x to match the direction. Several also run timer-driven state machines counted down
 * with Time.deltaTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy : MonoBehaviour {
	public Rigidbody rigidBody;
	public EnemyType enemyType;
	private MouseType mouseType;
	private Spider1Type spider1Type;
	/// <summary>
	/// While this is positive, Spider1 only creeps down by sideSpeed/3 per frame; each turn resets
	/// it to 0.3 s.
	/// </summary>
	private float sp1Timer = 0.3f;
	/// <summary>
	/// Spider1 start delay, set to a random 0 to 1 s in Initialize.
	/// </summary>
	private float sp1Timer2 = 0;

	[SerializeField]
	private LineRenderer sp1LineRenderer;

	private Spider2Type spider2Type;
	private float sp2Timer = 0.3f;
	private BatType batType = BatType.Fly;
	[SerializeField]
	private List<GameObject> batList;
	private float batTimer = 0.3f;
	private CentipedeType centipedeType;
	private float centipedeTimer = 0.3f;

	public bool rockFlg;

	/// <summary>
	/// Travel direction, +1 or -1, reversed at ±SideLimit.
	/// </summary>
	private int enemyVec = 1;
	private const float UpLimit = 203f;
	private const float UnderLimit = 21f;
	private const float Sp1DownLimit = 40f;
	private const float Sp1UpLimit1 = 100f;
	private const float Sp1UpLimit2 = 190f;

	private const float Sp2DownLimit = 19f;
	private const float Sp2UpLimit1 = 100f;

	private const float SideLimit = 190f;
	/// <summary>
	/// Per-frame step in local units, not scaled by Time.deltaTime, multiplied by mySpeed.
	/// </summary>
	private float sideSpeed = 1.5f;
	private float mySpeed;
	/// <summary>
	/// Values double as indexes into Ground's enemyList, so both must keep the same order.
	/// </summary>
	public enum EnemyType{
		Mash,
		Hedgehog,
		Mouse,
		Bird,
		Spider1,
		Spider2,
		Bat,
		Rock,
		Needle,
		Needle2,
		Centipede,
		Wall,
		Wall2,
		Change,
		Mash_Bird,
		Mash_Bat,
		Rock_Bird,
		Rock_Bat,
		Needle_Bird,
		Needle_Bat,
		Spyder1_Mash,
		Spyder1_Needle,
		Rock_Needle2,
		Mash_Needle2,
		Hedgehog_Needle2,
		Centipede_Needle2
	}

	public enum CentipedeType{
		Walk,
		Accel
	}

	public enum MouseType{
		Under,
		Left,
		Right,
		Up,
	}
	public enum Spider1Type{
		Down,
		Up1,
		Up2,
	}
	public enum Spider2Type{
		Walking,
		Jump,
	}
	public enum BatType{
		Stop,
		Fly,
	}

	/// <summary>
	/// Must run before the first Update. The Spider1 thread is moved under the enemy's parent so it
	/// no longer follows the spider's transform, and its point 1 is pinned at height 224.
	/// </summary>
	public void Initialize(int t){
		enemyType = (EnemyType)t;
		if (enemyType == EnemyType.Spider1) {
			sp1LineRenderer.transform.SetParent(transform.parent);
			sp1LineRenderer.SetPosition (1, new Vector3(0, 224 , sp1LineRenderer.transform.localPosition.z));
			sp1Timer2 = Random.Range(0f,1f);
		}
		if (enemyType == EnemyType.Centipede) {
			centipedeTimer = Random.Range (0.1f,1.5f);
		}
		// With MoveManager.Speed at 3, a factor of 1 to 3 gives steps of 1.5 to 4.5 units.
		mySpeed = Random.Range (1f, MoveManager.Speed);
	}

	// Update is called once per frame
	void Update () {
		if (MoveManager.PauseFlg) {
			return;
		}
		CharacterMove ();
	}

	void CharacterMove(){

		// Mash, Needle, Needle2, Wall, Wall2 and Change get no movement here.
		switch (enemyType) {
		case EnemyType.Mash:
			break;
		case EnemyType.Hedgehog:
			Walk ();
			break;
		case EnemyType.Mouse:
			Mouse ();
			break;
		case EnemyType.Bird:
			Walk ();
			break;
		case EnemyType.Spider1:
			Spider1 ();
			break;
		case EnemyType.Spider2:
			Spider2 ();
			break;
		case EnemyType.Bat:
			Bat ();
			break;
		case EnemyType.Rock:
			// A Rock stays put until Ground.EnemyActive sets rockFlg.
			if (rockFlg) {
				Rock ();
			}
			break;
		case EnemyType.Centipede:
			Centipede ();
			break;
		}
	}

	/// <summary>
	/// At x 191 moving right, enemyVec turns -1, scale x becomes 1 and the step is -1.5 × mySpeed.
	/// </summary>
	private void Walk(){
		if (transform.localPosition.x > SideLimit)
			enemyVec = -1;
		else if (transform.localPosition.x < -SideLimit)
			enemyVec = 1;
		if (enemyVec == 1) {
			transform.localScale = new Vector3 (-1f, 1f, 1f);
		} else {
			transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		transform.localPosition = new Vector3(transform.localPosition.x + sideSpeed * enemyVec * mySpeed, transform.localPosition.y, transform.localPosition.z);
	}

	/// <summary>
	/// Crawls round a rectangle: left along the bottom to x -195, up to UpLimit, right to x 195,
	/// then down to UnderLimit. It rotates -90° on z at each corner.
	/// </summary>
	private void Mouse(){
		switch (mouseType) {
		case MouseType.Under:
			transform.localPosition = new Vector3(transform.localPosition.x - sideSpeed * mySpeed, transform.localPosition.y, transform.localPosition.z);
			if (transform.localPosition.x < -195f) {
				mouseType = MouseType.Left;
					transform.Rotate(new Vector3(0f, 0f, -90f));
			}
			break;
		case MouseType.Left:
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + sideSpeed * mySpeed, transform.localPosition.z);
			if (transform.localPosition.y > UpLimit) {
				mouseType = MouseType.Up;
					transform.Rotate(new Vector3(0f,0f,-90f));
			}
			break;
		case MouseType.Up:
			transform.localPosition = new Vector3(transform.localPosition.x + sideSpeed * mySpeed, transform.localPosition.y, transform.localPosition.z);
			if (transform.localPosition.x > 195f) {
				mouseType = MouseType.Right;
					transform.Rotate(new Vector3(0f,0f,-90f));
			}
			break;
		case MouseType.Right:
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - sideSpeed * mySpeed, transform.localPosition.z);
			if (transform.localPosition.y < UnderLimit) {
				mouseType = MouseType.Under;
					transform.Rotate(new Vector3(0f,0f,-90f));
			}
			break;
		}
	}

	/// <summary>
	/// Both timers run down together. With a 0.5 s start delay, the first 0.3 s creep is already
	/// spent, so the descent starts at full speed.
	/// </summary>
	private void Spider1(){
		sp1LineRenderer.SetPosition (0, new Vector3(0, transform.localPosition.y , sp1LineRenderer.transform.localPosition.z));
		sp1Timer -= Time.deltaTime;
		sp1Timer2 -= Time.deltaTime;
		if (sp1Timer2 > 0) {
			return;
		}
		if (sp1Timer > 0f) {
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - sideSpeed / 3f, transform.localPosition.z);
			return;
		}
		// Goes down below 40, up past 100, up past 190, then repeats. Each change resets the creep
		// timer, which briefly pulls the spider back down.
		switch (spider1Type) {
		case Spider1Type.Down:
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - sideSpeed, transform.localPosition.z);
			if (transform.localPosition.y < Sp1DownLimit) {
				spider1Type = Spider1Type.Up1;
				sp1Timer = 0.3f;
			}
			break;
		case Spider1Type.Up1:
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + sideSpeed, transform.localPosition.z);
			if (transform.localPosition.y > Sp1UpLimit1) {
				spider1Type = Spider1Type.Up2;
				sp1Timer = 0.3f;
			}
			break;
		case Spider1Type.Up2:
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + sideSpeed, transform.localPosition.z);
			if (transform.localPosition.y > Sp1UpLimit2) {
				spider1Type = Spider1Type.Down;
				sp1Timer = 0.3f;
			}
			break;
		}
	}

	/// <summary>
	/// When the walk timer expires, velocity is cleared and an upward force of 80 is applied. The
	/// jump then adds a downward force of 3 every frame.
	/// </summary>
	private void Spider2(){
		if (transform.localPosition.x > SideLimit)
			enemyVec = -1;
		else if (transform.localPosition.x < -SideLimit)
			enemyVec = 1;
		if (enemyVec == 1) {
			transform.localScale = new Vector3 (-1f, 1f, 1f);
		} else {
			transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		transform.localPosition = new Vector3(transform.localPosition.x + sideSpeed * enemyVec * mySpeed, transform.localPosition.y, transform.localPosition.z);
		switch (spider2Type) {
		case Spider2Type.Walking:
			if (sp2Timer < 0) {
				spider2Type = Spider2Type.Jump;
				sp2Timer = 1f;
				rigidBody.velocity = Vector3.zero;
				rigidBody.AddForce(Vector3.up * 80);
			}
			break;
		case Spider2Type.Jump:
			rigidBody.AddForce(Vector3.down * 3);
			// Landing waits for 0.1 s of air time (timer below 0.9), then snaps the spider to y 19
			// and lets it walk for 1 s.
			if (transform.localPosition.y < Sp2DownLimit && sp2Timer < 0.9f) {
				rigidBody.velocity = Vector3.zero;
				transform.localPosition = new Vector3(transform.localPosition.x, Sp2DownLimit, transform.localPosition.z);
				spider2Type = Spider2Type.Walking;
				sp2Timer = 1f;
			}
			break;
		}
		sp2Timer -= Time.deltaTime;
	}

	/// <summary>
	/// The first flight lasts 0.3 s, after which 1 s rests and 2 s flights alternate. A resting bat
	/// does not move.
	/// </summary>
	private void Bat(){
		switch(batType){
		case BatType.Fly:
			batList [0].SetActive (true);
			batList [1].SetActive (false);
			if (transform.localPosition.x > SideLimit)
				enemyVec = -1;
			else if (transform.localPosition.x < -SideLimit)
				enemyVec = 1;
			if (enemyVec == 1) {
				transform.localScale = new Vector3 (-1f, 1f, 1f);
			} else {
				transform.localScale = new Vector3 (1f, 1f, 1f);
			}
			transform.localPosition = new Vector3(transform.localPosition.x + sideSpeed * enemyVec * mySpeed, transform.localPosition.y, transform.localPosition.z);
			if (batTimer < 0) {
				batTimer = 1f;
				batType = BatType.Stop;
			}
			break;
		case BatType.Stop:
			batList [1].SetActive (true);
			batList [0].SetActive (false);
			if (batTimer < 0) {
				batTimer = 2f;
				batType = BatType.Fly;
			}
			break;
		}
		batTimer -= Time.deltaTime;
	}

	/// <summary>
	/// Shifts x by RotateCameraCurrent / 5 × mySpeed per frame and spins by -4 ×
	/// RotateCameraCurrent degrees per second. Outside ±SideLimit this routine no longer moves it.
	/// </summary>
	private void Rock(){
		if (transform.localPosition.x > SideLimit || transform.localPosition.x < -SideLimit) {
			return;
		}
		transform.localPosition = new Vector3(transform.localPosition.x + MoveManager.RotateCameraCurrent / 5f * mySpeed, transform.localPosition.y, transform.localPosition.z);
		transform.Rotate (new Vector3 (0, 0, -MoveManager.RotateCameraCurrent * Time.deltaTime * 4f));
	}

	/// <summary>
	/// Normal and double speed alternate every 3 s, after a first random span of 0.1 to 1.5 s.
	/// </summary>
	private void Centipede(){
		float speedRate = 0f;
		switch (centipedeType) {
		case CentipedeType.Walk:
			speedRate = 1f;
			if (centipedeTimer < 0) {
				centipedeTimer = 3;
				centipedeType = CentipedeType.Accel;
			}
			break;
		case CentipedeType.Accel:
			speedRate = 2f;
			if (centipedeTimer < 0) {
				centipedeTimer = 3;
				centipedeType = CentipedeType.Walk;
			}
			break;
		}
		if (transform.localPosition.x > SideLimit)
			enemyVec = -1;
		else if (transform.localPosition.x < -SideLimit)
			enemyVec = 1;
		if (enemyVec == 1) {
			transform.localScale = new Vector3 (-1f, 1f, 1f);
		} else {
			transform.localScale = new Vector3 (1f, 1f, 1f);
		}
		transform.localPosition = new Vector3(transform.localPosition.x + sideSpeed * enemyVec * speedRate * mySpeed, transform.localPosition.y, transform.localPosition.z);
		centipedeTimer -= Time.deltaTime;
	}
	
	/// <summary>
	/// Wall, Wall2, Change and debug mode never end the game. Any other type touching a
	/// PlayerCharacter-tagged object ends it, stops its own body if it has one, and plays the death
	/// sound.
	/// </summary>
	void OnCollisionEnter (Collision col) {
		if (enemyType == EnemyType.Wall || enemyType == EnemyType.Wall2 || enemyType == EnemyType.Change || MoveManager.DebugFlg) {
			return;
		}
		if (col.gameObject.tag == "PlayerCharacter") {
			MoveManager.GameOverFlg = true;
			if (rigidBody != null) {
				rigidBody.velocity = Vector3.zero;
			}
			AudioManager.Play(Audio.SeDeath);
		}
	}
}
