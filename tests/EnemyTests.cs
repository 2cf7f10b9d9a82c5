/*
 * Drives the enemy scripts through the engine stub: each test builds a scene with SceneTest's
 * Spawn or a new GameScene, steps frames and checks local positions, scales, angles, child
 * objects, thread points and the static MoveManager flags. Movement tests place an enemy near a
 * limit, run a few frames and compare before and after. Contacts are sent as OnCollisionEnter
 * messages by hand, as the stub detects no collisions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest {

	/// <summary>
	/// Local coordinates, so relative to the Ground piece, whose direct children the spawned
	/// enemies are.
	/// </summary>
	private static float X (Enemy enemy) { return enemy.transform.localPosition.x; }
	private static float Y (Enemy enemy) { return enemy.transform.localPosition.y; }

	[Fact]
	public void HedgehogAndBirdWalkAndTurnPastTheSideLimit () {
		foreach (int type in new[] { 1, 3 }) {
			Enemy enemy = Spawn(type).Spawned.Single();
			// From x 185 the first frame must still go right with scale x -1; ten frames later it
			// has turned, moving left with scale x 1.
			enemy.transform.localPosition = new Vector3(185f, Y(enemy), 0f);
			RunFrames(1);
			Assert.True(X(enemy) > 185f);
			Assert.Equal(-1f, enemy.transform.localScale.x);
			RunFrames(10);
			float x = X(enemy);
			RunFrames(1);
			Assert.True(X(enemy) < x);
			Assert.Equal(1f, enemy.transform.localScale.x);
		}
	}

	[Fact]
	public void MouseRunsRoundThePiece () {
		Enemy mouse = Spawn(2).Spawned.Single();
		// Starting at the left edge, ten frames must take the mouse left of -195 and above its
		// start, turned 270 degrees about z.
		mouse.transform.localPosition = new Vector3(-190f, 21f, 0f);
		RunFrames(10);
		Assert.True(X(mouse) < -195f);
		Assert.True(Y(mouse) > 21f);
		Assert.Equal(270f, mouse.transform.eulerAngles.z);
	}

	[Fact]
	public void Spider1CyclesOnItsOwnThread () {
		GameScene scene = Spawn(4);
		Enemy spider = scene.Spawned.Single();
		// The thread is found among the piece's direct children, not under the spider.
		LineRenderer thread = scene.Ground.transform.Cast<Transform>().Select(t => t.GetComponent<LineRenderer>()).Single(l => l != null);
		Assert.Equal(224f, thread.GetPosition(1).y);
		float lowest = Y(spider);
		for (int i = 0; i < 300; i++) {
			Engine.RunFrame();
			lowest = System.Math.Min(lowest, Y(spider));
		}
		// Within 300 frames the spider must have come down to between 25 and 40 and climbed back
		// above that low point.
		Assert.InRange(lowest, 25f, 40f);
		Assert.True(Y(spider) > lowest);
		float y = Y(spider);
		Engine.RunFrame();
		Assert.Equal(y, thread.GetPosition(0).y);
		// The template's own thread still holds its starting zero, so the spawned spider drew on a
		// separate LineRenderer.
		Assert.Equal(0f, scene.Templates[4].transform.Cast<Transform>().Single().GetComponent<LineRenderer>().GetPosition(0).y);
	}

	[Fact]
	public void Spider2WalksAndJumps () {
		Enemy spider = Spawn(5).Spawned.Single();
		float x = X(spider);
		bool walked = false, rose = false, landed = false;
		for (int i = 0; i < 120; i++) {
			Engine.RunFrame();
			walked |= X(spider) != x;
			rose |= Y(spider) > 19f;
			// Landing needs y exactly 19, the template's floor height, after a rise.
			landed |= rose && Y(spider) == 19f;
		}
		Assert.True(walked && rose && landed);
	}

	[Fact]
	public void BatFliesThenStops () {
		Enemy bat = Spawn(6).Spawned.Single();
		GameObject[] parts = bat.transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
		float x = X(bat);
		RunFrames(5);
		Assert.NotEqual(x, X(bat));
		// Children come in the order GameScene added them, Fly then Stop.
		Assert.True(parts[0].activeSelf && !parts[1].activeSelf);
		RunFrames(20);
		x = X(bat);
		RunFrames(10);
		Assert.Equal(x, X(bat));
		Assert.True(!parts[0].activeSelf && parts[1].activeSelf);
	}

	[Fact]
	public void RockSlidesWithTheTiltOnceDroppedAndStopsPastTheSide () {
		GameScene scene = Spawn(7);
		Enemy rock = scene.Spawned.Single();
		MoveManager.RotateCameraCurrent = 10f;
		float x = X(rock);
		RunFrames(10);
		// Before EnemyActive the rock holds still despite the tilt.
		Assert.Equal(x, X(rock));
		scene.Ground.EnemyActive();
		RunFrames(10);
		// Engine gravity acts on y only, so this rise in x comes from the rock's own script.
		Assert.True(X(rock) > x);
		rock.transform.localPosition = new Vector3(191f, Y(rock), 0f);
		RunFrames(5);
		Assert.Equal(191f, X(rock));
	}

	[Fact]
	public void CentipedeDoublesItsSpeed () {
		Enemy centipede = Spawn(10).Spawned.Single();
		float x = X(centipede);
		RunFrames(1);
		float walk = System.Math.Abs(X(centipede) - x);
		RunFrames(100);
		x = X(centipede);
		RunFrames(1);
		// After 100 frames one frame's step must be twice the first, to three decimal places.
		Assert.Equal(2f * walk, System.Math.Abs(X(centipede) - x), 3);
	}

	[Fact]
	public void MashNeedlesWallsAndChangeStay () {
		foreach (int type in new[] { 0, 8, 9, 11, 13, 12 }) {
			Enemy enemy = Spawn(type).Spawned.Single();
			Vector3 position = enemy.transform.localPosition;
			RunFrames(30);
			Assert.Equal(position, enemy.transform.localPosition);
		}
	}

	[Fact]
	public void PauseFlgStopsMovement () {
		Enemy hedgehog = Spawn(1).Spawned.Single();
		MoveManager.PauseFlg = true;
		Vector3 position = hedgehog.transform.localPosition;
		RunFrames(10);
		Assert.Equal(position, hedgehog.transform.localPosition);
	}

	[Fact]
	public void ThePlayersTouchEndsTheRunAndPlaysSeDeath () {
		GameScene scene = Spawn(0);
		scene.Spawned.Single().gameObject.SendMessage("OnCollisionEnter", new Collision(scene.Player));
		Assert.True(MoveManager.GameOverFlg);
		Assert.Equal("SeDeath", scene.AudioSource.Played.Single().name);
	}

	[Fact]
	public void WallsChangeDebugAndOtherObjectsNeverEndTheRun () {
		foreach (int type in new[] { 11, 13, 12 }) {
			GameScene scene = Spawn(type);
			scene.Spawned.Single().gameObject.SendMessage("OnCollisionEnter", new Collision(scene.Player));
		}
		GameScene mash = Spawn(0);
		mash.Spawned.Single().gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Ground")));
		MoveManager.DebugFlg = true;
		mash.Spawned.Single().gameObject.SendMessage("OnCollisionEnter", new Collision(mash.Player));
		// These two checks cover all the sends above, so any one of them ending the run or playing
		// SeDeath fails the test.
		Assert.False(MoveManager.GameOverFlg);
		Assert.Empty(mash.AudioSource.Played);
	}

	[Fact]
	public void AGroundPieceSpawnsFromTheDefaultPool () {
		GameScene scene = new GameScene(3);
		Engine.RunFrame();
		Assert.InRange(scene.Spawned.Count, 1, 2);
		Assert.InRange(MoveManager.PrevGimmick, 0, 25);
		Assert.All(scene.Spawned, e => Assert.True(e.gameObject.activeSelf));
	}

	[Fact]
	public void GroundSpawningRules () {
		GameScene start = new GameScene(2);
		Engine.RunFrame();
		Assert.Empty(start.Spawned);

		Assert.Equal(new[] { Enemy.EnemyType.Centipede, Enemy.EnemyType.Needle2 }, Spawn(25).Spawned.Select(e => e.enemyType));
		Assert.Equal(25, MoveManager.PrevGimmick);

		foreach ((int prev, int rerolled) in new[] { (12, 11), (11, 12), (13, 13) }) {
			for (int i = 0; i < 20; i++) {
				// Reset on each try, since spawning writes PrevGimmick, as the check for 25 shows.
				MoveManager.PrevGimmick = prev;
				Assert.Equal(Enemy.EnemyType.Mash, Spawn(rerolled, 0).Spawned.Single().enemyType);
			}
		}

		Assert.Equal(150f, X(Spawn(11).Spawned.Single()));
		Assert.InRange(X(Spawn(0).Spawned.Single()), -180f, 180f);
	}

	[Fact]
	public void EnemyActiveDropsThePiecesRocks () {
		GameScene scene = Spawn(16);
		Enemy rock = scene.Spawned.Single(e => e.enemyType == Enemy.EnemyType.Rock);
		float y = Y(rock);
		scene.Ground.EnemyActive();
		Assert.True(rock.rigidBody.useGravity && rock.rockFlg);
		Assert.False(scene.Spawned.Single(e => e.enemyType == Enemy.EnemyType.Bird).rockFlg);
		RunFrames(10);
		Assert.True(Y(rock) < y);
	}
}
