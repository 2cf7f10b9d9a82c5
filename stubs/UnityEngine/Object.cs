// Stand-in for the Unity engine (UnityEngine), which can't run here: objects, components and the
// hierarchy, with only the members that the project's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class Object {
		internal bool destroyed;

		/// <summary>
		/// A component's name here is its own, null until set, unlike Unity, where it reads and
		/// writes its GameObject's name.
		/// </summary>
		public string name { get; set; }

		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.Destroyed;
			bool bNull = (object)b == null || b.Destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Object o && this == o;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		internal virtual bool Destroyed { get { return destroyed; } }

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.Components).OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Clones a GameObject, or a component's GameObject, with its children and components. Fields
		/// that refer into the original point at the clones; a component returns its clone.
		/// </summary>
		public static Object Instantiate (Object original) {
			// No Awake or OnEnable runs on the clone here, unlike Unity, which calls Awake during
			// Instantiate for an active clone; Start waits for the next Engine.RunFrame.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneObject(source, null, map);
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = source.transform.position;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList()) {
				for (Type type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if ((field.IsPublic && !field.IsInitOnly) || field.IsDefined(typeof(SerializeField))) {
							field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
						}
					}
				}
			}
			return map[original];
		}

		private static GameObject CloneObject (GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.activeSelf = source.activeSelf;
			clone.transform.parent = parent;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localScale = source.transform.localScale;
			clone.transform.eulerAngles = source.transform.eulerAngles;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (Component component in source.Components.Where(c => !(c is Transform))) {
				map[component] = clone.AddComponent(component.GetType());
			}
			foreach (Transform child in source.transform.children.ToList()) {
				CloneObject(child.gameObject, clone.transform, map);
			}
			return clone;
		}

		private static object Remap (object value, Dictionary<Object, Object> map) {
			if (value is Object o && map.TryGetValue(o, out Object cloned)) {
				return cloned;
			}
			if (value is IList list && !(value is Array)) {
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) {
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			return value;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> Components = new List<Component>();

		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name = "New Game Object") {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			// Only the flag changes here, while Unity also calls OnEnable or OnDisable on the
			// object's scripts.
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent (Type type) {
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			Components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			return Components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the named method on every MonoBehaviour of this object.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour behaviour in Components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A behaviour without the method is skipped, and when none has it nothing is
				// reported, unlike Unity, whose default options log an error for a message with no
				// receiver.
				method?.Invoke(behaviour, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		internal override bool Destroyed { get { return destroyed || gameObject.destroyed; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	/// <summary>Enumerates its children, as Unity's does.</summary>
	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		private Vector3 angles;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position {
			// Only offsets are added here, so a parent's rotation and scale never affect world
			// position, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>Each angle is kept between 0 and 360, as Unity reads it back.</summary>
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent (Transform newParent, bool worldPositionStays = true) {
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays) {
				position = world;
			}
		}

		public void Rotate (Vector3 eulers) {
			eulerAngles = eulerAngles + eulers;
		}

		public IEnumerator GetEnumerator () {
			return children.ToList().GetEnumerator();
		}

		private static float Wrap (float angle) {
			return (angle % 360f + 360f) % 360f;
		}
	}
}
