// Stand-in for the Unity engine's static services (Time, Input, PlayerPrefs, Debug, Application,
// Resources, Physics, SceneManager): in memory, driven by the host's part through Engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape, Space, F }

	public static class Input {

		internal static HashSet<KeyCode> Keys_Up = new HashSet<KeyCode> ();
		internal static HashSet<KeyCode> Keys_Up_Next = new HashSet<KeyCode> ();

		/// <summary>
		/// The horizontal axis, from -1 to 1, as the host's part holds it.
		/// </summary>
		public static float Horizontal;

		/// <summary>
		/// The host's part releases a key: GetKeyUp is true for it during the next frame.
		/// </summary>
		public static void Release_Key (KeyCode key) { Keys_Up_Next.Add (key); }

		internal static void Next_Frame ()
		{
			Keys_Up.Clear ();
			Keys_Up.UnionWith (Keys_Up_Next);
			Keys_Up_Next.Clear ();
		}

		public static bool GetKeyUp (KeyCode key) { return Keys_Up.Contains (key); }

		public static float GetAxis (string axisName) { return axisName == "Horizontal" ? Horizontal : 0f; }
	}

	public static class PlayerPrefs {

		internal static Dictionary<string, object> Values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { return Values.TryGetValue (key, out object V) && V is int I ? I : defaultValue; }
		public static float GetFloat (string key, float defaultValue = 0f) { return Values.TryGetValue (key, out object V) && V is float F ? F : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { return Values.TryGetValue (key, out object V) && V is string S ? S : defaultValue; }
		public static void SetInt (string key, int value) { Values [key] = value; }
		public static void SetFloat (string key, float value) { Values [key] = value; }
		public static void SetString (string key, string value) { Values [key] = value; }
		public static void Save () {}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer }

	public static class Application {

		/// <summary>
		/// Every address the game asked to open, in order.
		/// </summary>
		public static List<string> Opened_URLs = new List<string> ();

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static void OpenURL (string url)
		{
			Opened_URLs.Add (url);
			Debug.Log ("[Application] would open " + url);
		}
	}

	public static class Resources {

		/// <summary>
		/// No art ships: a blank placeholder named for the path, with an empty mesh of that name.
		/// </summary>
		public static Object Load (string path)
		{
			GameObject Placeholder = new GameObject (path);
			Engine.Objects.Remove (Placeholder);
			Placeholder.AddComponent<MeshFilter> ().sharedMesh = new Mesh { name = path };
			return Placeholder;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Physics {

		/// <summary>
		/// The nearest hit of the ray on the axis-aligned box of an active, enabled BoxCollider
		/// (centre at its position plus center, extent size); rotation and scale are not taken in.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float Nearest = float.MaxValue;
			Vector3 D = direction.normalized;
			foreach (GameObject G in Engine.Objects)
				foreach (BoxCollider B in G.Components.OfType<BoxCollider> ())
					if (B.enabled && G.activeInHierarchy) {
						Vector3 Low = G.transform.position + B.center - B.size / 2f, High = Low + B.size;
						float Enter = 0f, Leave = float.MaxValue;
						float [] O = { origin.x, origin.y, origin.z }, Dir = { D.x, D.y, D.z }, L = { Low.x, Low.y, Low.z }, H = { High.x, High.y, High.z };
						for (int i = 0; i < 3; i++) {
							if (MathF.Abs (Dir [i]) < 1e-6f) {
								if (O [i] < L [i] || O [i] > H [i]) Leave = -1f;
								continue;
							}
							float T1 = (L [i] - O [i]) / Dir [i], T2 = (H [i] - O [i]) / Dir [i];
							Enter = MathF.Max (Enter, MathF.Min (T1, T2));
							Leave = MathF.Min (Leave, MathF.Max (T1, T2));
						}
						if (Enter <= Leave && Enter < Nearest) {
							Nearest = Enter;
							hitInfo.point = origin + D * Enter;
						}
					}
			return Nearest < float.MaxValue;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex;
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager {

		static int Active = -1;
		static int Pending = -1;

		/// <summary>
		/// Raised once the scene's objects are gone: the host's part builds the new scene here.
		/// </summary>
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene () { return new Scene { buildIndex = Active }; }

		/// <summary>
		/// As in Unity, the load happens at the start of the next frame.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) { Pending = sceneBuildIndex; }

		internal static void Load_Pending ()
		{
			if (Pending < 0) return;
			Active = Pending;
			Pending = -1;
			foreach (GameObject G in Engine.Objects.ToArray ())
				if (G.transform.parent == null && !G.Kept) Engine.Destroy (G);
			Debug.Log ("[SceneManager] scene " + Active + " loaded");
			Engine.Build (() => sceneLoaded?.Invoke (GetActiveScene (), LoadSceneMode.Single));
		}

		internal static void Reset ()
		{
			Active = -1;
			Pending = -1;
			sceneLoaded = null;
		}
	}
}
