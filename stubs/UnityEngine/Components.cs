// Stand-in for the Unity engine's built-in components (UnityEngine), which can't run here: no
// rendering, sound or collision detection, only the state that the project's scripts read and set.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>Moved by Engine.RunFrame; mass 1.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;

		public void AddForce (Vector3 force) {
			velocity = velocity + force * Time.deltaTime;
		}
	}

	public class Collision {
		public GameObject gameObject { get; private set; }

		public Collision (GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}

	public class BoxCollider : Component {
	}

	public class LineRenderer : Component {
		[SerializeField]
		private List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };

		public void SetPosition (int index, Vector3 position) {
			positions[index] = position;
		}

		public Vector3 GetPosition (int index) {
			return positions[index];
		}
	}

	public class RuntimeAnimatorController : Object {
		public float length = 1f;
	}

	public struct AnimatorStateInfo {
		public float normalizedTime;
	}

	/// <summary>Plays one state: its time runs on while enabled, and a new controller restarts it.</summary>
	public class Animator : Behaviour {
		[SerializeField]
		private RuntimeAnimatorController controller;
		internal float time;

		public RuntimeAnimatorController runtimeAnimatorController {
			get { return controller; }
			set {
				controller = value;
				time = 0f;
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo { normalizedTime = controller == null ? 0f : time / controller.length };
		}
	}

	/// <summary>Orthographic: the screen's centre is the camera's x, y and its height 2 × orthographicSize.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public int pixelWidth = 1920;
		public int pixelHeight = 1080;

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unitsPerPixel = 2f * orthographicSize / pixelHeight;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x - pixelWidth / 2f) * unitsPerPixel, centre.y + (position.y - pixelHeight / 2f) * unitsPerPixel, centre.z + position.z);
		}
	}

	public class AudioClip : Object {
	}

	/// <summary>Plays nothing: it records and logs each clip.</summary>
	public class AudioSource : Behaviour {
		public readonly List<AudioClip> Played = new List<AudioClip>();

		public void PlayOneShot (AudioClip clip) {
			Played.Add(clip);
			Debug.Log("PlayOneShot: " + clip.name);
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}
	}
}
