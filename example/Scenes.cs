// What the scene files would hold, built in code: the Game scene's player, audio and one ground
// piece with its enemy templates, and the Result scene. Missing sound is a blank placeholder.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameScene {
	public readonly GameObject Player = new GameObject("Player") { tag = "PlayerCharacter" };
	public readonly AudioSource AudioSource;
	public readonly List<Enemy> Templates = new List<Enemy>();
	public readonly Ground Ground;

	// Each template's y on the piece, by EnemyType 0–13.
	private static readonly float[] TemplateY = { 19, 19, 21, 120, 190, 19, 150, 19, 19, 203, 19, 100, 100, 100 };

	public GameScene (int number) {
		var audioManager = new GameObject("AudioManager").AddComponent<AudioManager>();
		AudioSource = audioManager.gameObject.AddComponent<AudioSource>();
		Engine.SetField(audioManager, "audioClipList", new List<AudioClip> { new AudioClip { name = "SeDeath" } });
		Engine.SetField(audioManager, "audioSource", AudioSource);
		// One inactive template per type, as Ground's enemyList holds the prefabs.
		for (int type = 0; type < TemplateY.Length; type++) {
			var enemy = new GameObject(((Enemy.EnemyType)type).ToString()).AddComponent<Enemy>();
			enemy.transform.localPosition = new Vector3(type >= 11 ? 150 : 0, TemplateY[type], 0);
			if (type == (int)Enemy.EnemyType.Spider2 || type == (int)Enemy.EnemyType.Rock) {
				enemy.rigidBody = enemy.gameObject.AddComponent<Rigidbody>();
				// Their scripts move them; gravity comes on when Ground.EnemyActive drops a rock.
				enemy.rigidBody.useGravity = false;
			}
			if (type == (int)Enemy.EnemyType.Spider1) {
				var thread = new GameObject("Thread").AddComponent<LineRenderer>();
				thread.transform.SetParent(enemy.transform);
				Engine.SetField(enemy, "sp1LineRenderer", thread);
			}
			if (type == (int)Enemy.EnemyType.Bat) {
				var batList = new List<GameObject> { new GameObject("Fly"), new GameObject("Stop") };
				batList.ForEach(go => go.transform.SetParent(enemy.transform));
				Engine.SetField(enemy, "batList", batList);
			}
			enemy.gameObject.SetActive(false);
			Templates.Add(enemy);
		}
		Ground = new GameObject("Ground").AddComponent<Ground>();
		Engine.SetField(Ground, "enemyList", Templates);
		Ground.Initialize(number);
	}

	public List<Enemy> Spawned {
		get { return Ground.transform.Cast<Transform>().Select(t => t.GetComponent<Enemy>()).Where(e => e != null).ToList(); }
	}
}

public class ResultScene {
	public readonly ResultManager Result = new GameObject("ResultManager").AddComponent<ResultManager>();
	public readonly Dictionary<string, GameObject> Parts = new Dictionary<string, GameObject>();
	public readonly Text ResultText = new GameObject("ResultText").AddComponent<Text>();
	public readonly Text StageNumberText = new GameObject("StageNumberText").AddComponent<Text>();

	public ResultScene () {
		// The stars start hidden.
		foreach (string part in new[] { "NextButton", "RetryButton", "StageButton", "stageStar", "stageStar2", "stageStar3" }) {
			Parts[part] = new GameObject(part);
			Parts[part].SetActive(!part.StartsWith("stageStar"));
			Engine.SetField(Result, part, Parts[part]);
		}
		Engine.SetField(Result, "resultText", ResultText);
		Engine.SetField(Result, "StageNumberText", StageNumberText);
		var fadeManager = new GameObject("ScreenFadeManager").AddComponent<ScreenFadeManager>();
		Engine.SetField(fadeManager, "fadeImage", new GameObject("FadeImage").AddComponent<Image>());
	}

	public IEnumerable<string> Shown {
		get { return Parts.Where(p => p.Value.activeSelf && (p.Key == "NextButton" || p.Key.StartsWith("stageStar"))).Select(p => p.Key); }
	}
}
