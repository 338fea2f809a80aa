// Stand-in for the Unity engine, not the engine: scene objects, their components and the blank art placeholders.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine {
	// A destroyed object compares equal to null and is false, as in Unity.
	public class Object {
		public string name;
		internal bool destroyed;
		internal readonly long id = ++lastId;
		static long lastId;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Instantiate(original, position, rotation);
		public static void Destroy(Object obj) => Host.Destroy(obj, -1f);
		public static void Destroy(Object obj, float t) => Host.Destroy(obj, t);

		public static void DontDestroyOnLoad(Object target) {
			GameObject g = target as GameObject ?? (target as Component)?.gameObject;
			// This marks the whole root hierarchy as kept even when given a child; Unity applies
			// DontDestroyOnLoad only to root objects and warns for others.
			g.transform.root.gameObject.kept = true;
		}

		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
		public override int GetHashCode() => id.GetHashCode();
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		/// <summary>
		/// Any string is accepted as a tag here, and CompareTag just compares strings; Unity
		/// rejects tags that are not defined in the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = Attach(new Transform());
			Host.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public bool CompareTag(string tag) => this.tag == tag;

		public static GameObject Find(string name) {
			foreach (GameObject g in Host.objects) {
				if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
			}
			return null;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found) return found;
			}
			return default;
		}

		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				if (t.gameObject.GetComponent<T>() is T found) return found;
			}
			return default;
		}

		public T AddComponent<T>() where T : Component, new() => Attach(new T());

		internal T Attach<T>(T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			if (component is Camera camera) Host.cameras.Add(camera);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);
	}

	// Position and rotation are kept relative to the parent, so children follow it; there is no scale.
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// setting the parent keeps the world position and rotation, as Unity's does
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		internal Transform root => parentTransform == null ? this : parentTransform.root;

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.rotation.inverse * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value.normalized : (parentTransform.rotation.inverse * value).normalized;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 localEulerAngles {
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value);
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = (localRotation * Quaternion.Euler(xAngle, yAngle, zAngle)).normalized;

		public void LookAt(Transform target) {
			if (target == null) return;
			Vector3 direction = target.position - position;
			if (direction.magnitude > 1e-6f) rotation = Quaternion.LookRotation(direction, Vector3.up);
		}
	}

	// a sphere round its object's position; two that begin to overlap raise OnTriggerEnter
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class Camera : Component {
		public float fieldOfView = 60f;

		public static Camera main {
			get {
				foreach (Camera c in Host.cameras) {
					if (c && c.gameObject.activeInHierarchy && c.gameObject.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		// pixels from the bottom left, y up; z is the depth in front of the camera, negative behind it
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = transform.rotation.inverse * (position - transform.position);
			float focal = Screen.height * 0.5f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			float depth = Math.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
			return new Vector3(Screen.width * 0.5f + p.x * focal / depth, Screen.height * 0.5f + p.y * focal / depth, p.z);
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Play only sets isPlaying, no sound is made, and nothing in this class ever clears the
		/// flag; in Unity it turns false when a clip that does not loop ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	// the game's art and sound are missing: these are blank placeholders that carry a name
	public class Texture : Object {
		public Texture(string name) {
			this.name = name;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}
}
