// Stand-in for the Unity engine, which can't be had here: scene objects and their components,
// written from what the game's scripts call. Nothing is drawn and there is no physics; the host
// (the example or a test) builds the objects, runs frames (Engine.cs) and delivers contacts.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only the object's own components are copied, each shallowly, and the copy gets no parent
		/// or children; Unity clones the whole hierarchy.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Index 0 is the transform, which the copy has of its own.
			for (int i = 1; i < source.components.Count; i++) {
				copy.components.Add(source.components[i].Copy(copy));
			}
			if (original is GameObject) {
				return copy as T;
			}
			return copy.components[source.components.IndexOf(original as Component)] as T;
		}

		// Scripts hear OnDestroy once they have started: the engine runs Start before a scene can
		// be left.
		public static void Destroy(Object obj) {
			// Removal is immediate here and only a GameObject is accepted; Unity delays
			// destruction to the end of the frame and can also destroy a single component.
			GameObject.loaded.Remove((GameObject)obj);
			foreach (Component component in ((GameObject)obj).components) {
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && script.started) {
					script.Call("OnDestroy");
				}
			}
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> loaded = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			loaded.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && loaded.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component component in components) {
				if (component is T) {
					return component as T;
				}
			}
			return null;
		}

		public static GameObject Find(string name) {
			return loaded.Find(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				if (component is MonoBehaviour) {
					((MonoBehaviour)component).Call(methodName, value);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		// The object itself first, then its parents.
		public T GetComponentInParent<T>() where T : class {
			for (Transform node = transform; node != null; node = node.parent) {
				T component = node.gameObject.GetComponent<T>();
				if (component != null) {
					return component;
				}
			}
			return null;
		}

		internal Component Copy(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour) {
				((MonoBehaviour)copy).started = false;
			}
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;

		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName) {
			Engine.StartCoroutine(this, (System.Collections.IEnumerator)Call(methodName));
		}

		// Scripts' messages may be private, as the engine allows.
		internal object Call(string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return null;
			}
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}

	/// <summary>
	/// Position is stored as given and does not follow the parent, and Rotate turns no children; in
	/// Unity a child moves and turns with its parent.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		public void Rotate(Vector3 eulers) {
			rotation.eulerAngles = rotation.eulerAngles + eulers;
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f;
	}

	public class Canvas : Behaviour {
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

		public void SetBool(string name, bool value) {
			parameters[name] = value ? 1f : 0f;
		}

		public bool GetBool(string name) {
			return GetFloat(name) != 0f;
		}

		public void SetFloat(string name, float value) {
			parameters[name] = value;
		}

		public float GetFloat(string name) {
			float value;
			parameters.TryGetValue(name, out value);
			return value;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class LineRenderer : Component {
		readonly Vector3[] positions = new Vector3[2];

		// Nothing is drawn, so a width has no use here.
		public void SetWidth(float start, float end) {
		}

		public void SetPosition(int index, Vector3 position) {
			positions[index] = position;
		}

		public Vector3 GetPosition(int index) {
			return positions[index];
		}
	}

	public class Collider2D : Behaviour {
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	// What the host hands to OnCollisionEnter2D: the other body.
	public class Collision2D {
		public GameObject gameObject;

		public Collision2D(GameObject other) {
			gameObject = other;
		}

		public Transform transform { get { return gameObject.transform; } }
	}
}
