// A plain stand-in for the Unity 4 engine, which cannot run here and is not rebuilt.
// It holds only the engine members that the game's scripts call, doing the real arithmetic
// (System.Numerics turns the vectors), and Host, the part Unity plays as the host: it runs frames
// and feeds taps and keys. Application, Debug and AudioSource print what they do to standard output:
// that is this stand-in's screen and speakers. No hierarchy, no drawing, no physics beyond the raycast.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format("({0:F3}, {1:F3})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		internal Num.Vector3 N { get { return new Num.Vector3(x, y, z); } }
		internal static Vector3 From(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.N + b.N); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.N - b.N); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		Quaternion(Num.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

		public static Quaternion identity { get { return new Quaternion(Num.Quaternion.Identity); } }
		Num.Quaternion N { get { return new Num.Quaternion(x, y, z, w); } }
		// Unity turns about z, then x, then y: that is yaw (y), pitch (x), roll (z)
		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180));
		}
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			return new Quaternion(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.N), angle * MathF.PI / 180));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.N * b.N); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(Num.Vector3.Transform(v.N, q.N)); }
		public override string ToString() { return string.Format("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public override string ToString() { return string.Format("RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a); }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public class Object {
		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component) target).gameObject).kept = true;
		}
	}

	public class GameObject : Object {
		public string name;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf { get; private set; }
		public Transform transform { get { return Get<Transform>(); } }
		public Renderer renderer { get { return Get<Renderer>(); } }
		public AudioSource audio { get { return Get<AudioSource>(); } }

		internal T Get<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component {
			T component = (T) Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			// Awake is never sent in this stub, unlike Unity, which calls it when a script is
			// added.
			if(activeSelf)
				component.Send("OnEnable");
			return component;
		}

		public void SetActive(bool value) {
			if(value == activeSelf)
				return;
			activeSelf = value;
			foreach(Component component in components.ToArray())
				component.Send(value ? "OnEnable" : "OnDisable");
		}
	}

	public class Component : Object {
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public Component GetComponent(string type) {
			return gameObject.components.Find(c => c.GetType().Name == type);
		}

		// calls a script's message (Start, Update, OnEnable, ...) by name, private or not, as Unity does
		internal void Send(string message) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if(method != null)
				method.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Material {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		/// <summary>
		/// This stub's sharedMaterial is the same object as material, while Unity's material gives
		/// the renderer its own copy of the shared one.
		/// </summary>
		public Material sharedMaterial { get { return material; } }
		/// <summary>
		/// Here visibility is just enabled and active; Unity counts a renderer visible only when
		/// some camera sees it.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeSelf; } }
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AudioSource : Component {
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play() {
			// isPlaying never turns false in this stub; in Unity it ends when the clip finishes or
			// playback stops.
			isPlaying = true;
			Console.WriteLine("Play " + gameObject.name);
		}
	}

	public class BoxCollider : Component {
	}

	// orthographic only, looking along +z
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main {
			// The first active object's camera is taken with no tag check, unlike Unity, which
			// picks the enabled camera tagged MainCamera.
			get { return Host.objects.Where(o => o.activeSelf).Select(o => o.Get<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float unitsPerPixel = 2 * orthographicSize / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x - Screen.width / 2f) * unitsPerPixel, centre.y + (position.y - Screen.height / 2f) * unitsPerPixel, centre.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
		}
	}

	public static class Physics {
		// the nearest box the ray enters: a BoxCollider's box is its object's position and localScale
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach(GameObject o in Host.objects) {
				if(!o.activeSelf || o.Get<BoxCollider>() == null)
					continue;
				Num.Vector3 half = Num.Vector3.Abs(o.transform.localScale.N) / 2;
				Num.Vector3 a = (o.transform.position.N - half - ray.origin.N) / ray.direction.N;
				Num.Vector3 b = (o.transform.position.N + half - ray.origin.N) / ray.direction.N;
				Num.Vector3 low = Num.Vector3.Min(a, b), high = Num.Vector3.Max(a, b);
				float enter = Math.Max(0, Math.Max(low.X, Math.Max(low.Y, low.Z)));
				if(enter <= Math.Min(high.X, Math.Min(high.Y, high.Z)) && enter < nearest) {
					nearest = enter;
					hit.transform = o.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public static class Screen {
		public static int width { get; internal set; } = 1136;
		public static int height { get; internal set; } = 640;
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Input {
		internal static bool fire1;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && fire1; }
		public static bool GetKeyDown(KeyCode keyCode) { return key == keyCode; }
	}

	public static class Random {
		static readonly System.Random source = new System.Random();

		/// <summary>
		/// NextDouble never gives 1, while Unity's Random.value may return both 0 and 1.
		/// </summary>
		public static float value { get { return (float) source.NextDouble(); } }
	}

	public static class Application {
		internal static string levelToLoad;

		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) {
			Console.WriteLine("LoadLevel " + name);
			levelToLoad = name;
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// What Unity does as the host, which it has no public name for: the example and the tests call it.
	public static class Host {
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void SetScreen(int width, int height) {
			Screen.width = width;
			Screen.height = height;
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// input for the next frame only
		public static void Tap(float x, float y) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.fire1 = true;
		}

		public static void Key(KeyCode key) { Input.key = key; }

		public static void Frame(float seconds) {
			Time.deltaTime = seconds;
			// realtimeSinceStartup advances only by the frame seconds passed in, not by wall-clock
			// time as in Unity.
			Time.realtimeSinceStartup += seconds;
			foreach(Component c in Live())
				if(!c.started && c.gameObject.activeSelf) {
					c.started = true;
					c.Send("Start");
				}
			foreach(Component c in Live())
				if(c.gameObject.activeSelf)
					c.Send("Update");
			Input.fire1 = false;
			Input.key = KeyCode.None;

			string level = Application.levelToLoad;
			if(level == null)
				return;
			Application.levelToLoad = null;
			foreach(GameObject o in objects.Where(o => !o.kept).ToArray()) {
				objects.Remove(o);
				o.SetActive(false);
			}
			Application.loadedLevelName = level;
			if(scenes.ContainsKey(level))
				scenes[level]();
		}

		static Component[] Live() { return objects.SelectMany(o => o.components).ToArray(); }
	}
}
