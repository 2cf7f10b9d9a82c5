using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and the run's state as the game starts it.</summary>
public abstract class SceneTest {
	private static readonly List<int> DefaultPool = MoveManager.GimmickProbList;

	protected SceneTest () {
		Application.LoadLevel(null);
		Time.timeScale = 1f;
		MoveManager.PauseFlg = MoveManager.GameOverFlg = MoveManager.GameStartFlg = MoveManager.DebugFlg = false;
		MoveManager.RotateCameraCurrent = 0f;
		MoveManager.PrevGimmick = 0;
		MoveManager.GimmickProbList = DefaultPool;
	}

	protected static void RunFrames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.RunFrame();
		}
	}

	/// <summary>
	/// A piece numbered 3 whose pool holds only these values, after its Start. A pool of Wall after
	/// Wall2 (or back), or Change after Change, would reroll for ever.
	/// </summary>
	protected static GameScene Spawn (params int[] pool) {
		MoveManager.GimmickProbList = pool.ToList();
		var scene = new GameScene(3);
		Engine.RunFrame();
		return scene;
	}
}
