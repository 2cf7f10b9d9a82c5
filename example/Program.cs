// Plays Unity's part for the Game and Result scenes: builds what the scenes hold (Scenes.cs), runs
// frames through the engine stand-in and prints what happens.
// Arguments, when given, are the stage's pool and replace MoveManager.GimmickProbList.
using System;
using System.Linq;
using UnityEngine;

if (args.Length > 0) {
	MoveManager.GimmickProbList = args.Select(int.Parse).ToList();
}

var game = new GameScene(3);
MoveManager.GameStartFlg = true;
// The camera's tilt, which the manager that moves the pieces (not in this project) would set.
MoveManager.RotateCameraCurrent = 5f;
for (int frame = 1; frame <= 240; frame++) {
	Engine.RunFrame();
	if (frame == 180) {
		Console.WriteLine("EnemyActive: the piece's rocks drop");
		game.Ground.EnemyActive();
	}
	if (frame % 30 == 0) {
		game.Spawned.ForEach(e => Console.WriteLine("frame " + frame + ": " + e.enemyType + " at " + e.transform.localPosition));
	}
}
foreach (Enemy enemy in game.Spawned) {
	enemy.gameObject.SendMessage("OnCollisionEnter", new Collision(game.Player));
}
Console.WriteLine("The player touched each enemy; GameOverFlg: " + MoveManager.GameOverFlg);

Application.LoadLevel("Result");
ResultManager.Clear = !MoveManager.GameOverFlg;
ResultManager.StageNumber = 1;
ResultManager.Star = 2;
var result = new ResultScene();
Engine.RunFrame();
Console.WriteLine(result.ResultText.text + " / " + result.StageNumberText.text);
Console.WriteLine("Shown: " + string.Join(", ", result.Shown));
Console.WriteLine("Retry tapped");
result.Result.RetryButtonTap();
for (int frame = 1; Application.loadedLevelName == "Result" && frame <= 60; frame++) {
	Engine.RunFrame();
}
Console.WriteLine("Loaded level: " + Application.loadedLevelName);
