// Stand-in for the Unity engine, which can't be had here: the frame loop, time, input, the 2D
// raycast, saved preferences and scenes, written from what the game's scripts call. The host
// (the example or a test) sets input, runs frames and fills each loaded scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	/// <summary>
	/// The engine's player loop, which the host calls: each frame lasts Time.fixedDeltaTime.
	/// </summary>
	public static class Engine {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float resumeAt;
		}

		static readonly List<Routine> routines = new List<Routine>();

		public static void RunFrames(int count) {
			for (int n = 0; n < count; n++) {
				Time.frameCount++;
				List<MonoBehaviour> scripts = GameObject.loaded.SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
				foreach (MonoBehaviour script in scripts) {
					if (!script.started && script.isActiveAndEnabled) {
						script.started = true;
						script.Call("Start");
					}
				}
				foreach (string step in new[] { "FixedUpdate", "Update" }) {
					foreach (MonoBehaviour script in scripts) {
						if (script.started && script.isActiveAndEnabled) {
							script.Call(step);
						}
					}
				}
				routines.RemoveAll(routine => !routine.owner.isActiveAndEnabled);
				foreach (Routine routine in routines.ToArray()) {
					if (routine.frame < Time.frameCount && Time.time >= routine.resumeAt) {
						Resume(routine);
					}
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Resume(routine);
		}

		static void Resume(Routine routine) {
			if (!routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = Time.frameCount;
			routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static readonly float fixedDeltaTime = 0.02f;

		public static float deltaTime { get { return fixedDeltaTime; } }

		public static int frameCount { get; internal set; }

		public static float time { get { return frameCount * fixedDeltaTime; } }
	}

	public enum KeyCode { LeftArrow, RightArrow }

	public struct Touch {
		public Vector2 position;
	}

	// The host holds keys and touches down by putting them here.
	public static class Input {
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static bool GetKey(KeyCode key) {
			return heldKeys.Contains(key);
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public static class Screen {
		public static int width = 1280;
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask(int value) {
			return new LayerMask { value = value };
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Vector2 point;
	}

	public static class Physics2D {
		// Circles are the only colliders that a ray can meet here.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			RaycastHit2D nearest = new RaycastHit2D();
			float length = System.MathF.Sqrt(direction.x * direction.x + direction.y * direction.y);
			float dx = direction.x / length, dy = direction.y / length;
			foreach (GameObject gameObject in GameObject.loaded) {
				CircleCollider2D circle = gameObject.GetComponent<CircleCollider2D>();
				if (circle == null || !circle.isActiveAndEnabled || (layerMask & (1 << gameObject.layer)) == 0) {
					continue;
				}
				float fx = origin.x - gameObject.transform.position.x, fy = origin.y - gameObject.transform.position.y;
				float along = fx * dx + fy * dy;
				float outside = fx * fx + fy * fy - circle.radius * circle.radius;
				if (along * along < outside) {
					continue;
				}
				// A ray that starts inside a circle meets it at once.
				float hit = outside <= 0f ? 0f : -along - System.MathF.Sqrt(along * along - outside);
				if (hit < 0f || hit > distance) {
					continue;
				}
				distance = hit;
				nearest.collider = circle;
				nearest.point = new Vector2(origin.x + dx * hit, origin.y + dy * hit);
			}
			return nearest;
		}
	}

	// Kept in memory for the run, not on disk.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	// Records what the game asked for, for the host to read.
	public static class Application {
		public static bool quitRequested;
		public static string openedURL;

		public static void Quit() {
			quitRequested = true;
		}

		public static void OpenURL(string url) {
			openedURL = url;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Color color = Color.white;
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex;
		public string name;
	}

	/// <summary>
	/// There are no scene files: loading a scene takes out every object, then sceneLoaded, which
	/// the host sets, fills the new one.
	/// </summary>
	public static class SceneManager {
		public static string[] scenesInBuild = new string[0];
		public static System.Action<Scene> sceneLoaded;
		static Scene active;

		public static Scene GetActiveScene() {
			return active;
		}

		public static void LoadScene(string sceneName) {
			LoadScene(System.Array.IndexOf(scenesInBuild, sceneName));
		}

		public static void LoadScene(int sceneBuildIndex) {
			foreach (GameObject gameObject in GameObject.loaded.ToArray()) {
				Object.Destroy(gameObject);
			}
			active = new Scene { buildIndex = sceneBuildIndex, name = scenesInBuild[sceneBuildIndex] };
			sceneLoaded(active);
		}
	}
}
