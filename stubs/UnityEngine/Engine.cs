// Stand-in for the Unity engine's player loop, which can't run here: the host (the example or a
// test) plays Unity's part by running frames and by setting serialized fields as a scene load would.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// One frame: Start once for each behaviour not yet started, then Update, for every enabled
		/// MonoBehaviour on an active object; then animators advance and rigidbodies move. What is
		/// created during the frame starts on the next one.
		/// </summary>
		public static void RunFrame () {
			Time.deltaTime = Time.timeScale / 60f;
			List<Component> components = Objects.SelectMany(go => go.Components).ToList();
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(Runs).Where(b => !b.started).ToList()) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>()) {
				if (Runs(behaviour)) {
					Call(behaviour, "Update");
				}
			}
			foreach (Animator animator in components.OfType<Animator>().Where(Runs)) {
				animator.time += Time.deltaTime;
			}
			foreach (Rigidbody body in components.OfType<Rigidbody>().Where(b => b != null && b.gameObject.activeInHierarchy)) {
				if (body.useGravity) {
					body.velocity = body.velocity + new Vector3(0f, -9.81f * Time.deltaTime, 0f);
				}
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
		}

		/// <summary>Sets a serialized field by name, as the scene file would.</summary>
		public static void SetField (Object target, string field, object value) {
			for (System.Type type = target.GetType(); type != null; type = type.BaseType) {
				FieldInfo info = type.GetField(field, Members | BindingFlags.DeclaredOnly);
				if (info != null) {
					info.SetValue(target, value);
					return;
				}
			}
			throw new System.MissingFieldException(target.GetType().Name + "." + field);
		}

		private static bool Runs (Behaviour behaviour) {
			return behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		private static void Call (MonoBehaviour behaviour, string method) {
			behaviour.GetType().GetMethod(method, Members, null, System.Type.EmptyTypes, null)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
