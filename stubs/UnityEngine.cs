// Stand-in for Unity, its UI Text and Android bridge; Engine.Frame is the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public class Object {
	public string name;
	internal bool dead;
	public static implicit operator bool (Object o) => o != null && !o.dead;
	public static void DontDestroyOnLoad (GameObject g) => g.kept = true;
	/// <summary>
	/// Destruction is immediate and sends no OnDestroy, unlike Unity, which destroys after the
	/// current Update loop and calls OnDestroy.
	/// </summary>
	public static void Destroy (GameObject g) {
		g.dead = true;
		g.comps.ForEach(c => c.dead = true);
		GameObject.all.Remove(g);
	}
}

public class GameObject : Object {
	public static List<GameObject> all = new List<GameObject>();
	public List<Component> comps = new List<Component>();
	public string tag;
	public bool activeSelf = true, kept;
	public Transform transform;
	public GameObject (string n) { name = n; all.Add(this); transform = AddComponent<Transform>(); }
	public static GameObject Find (string n) => Engine.Live().FirstOrDefault(g => g.name == n);
	public static GameObject FindGameObjectWithTag (string t) => Engine.Live().FirstOrDefault(g => g.tag == t);
	public T AddComponent<T> () where T : Component, new() {
		var c = new T { gameObject = this, name = name };
		comps.Add(c);
		if (activeSelf) { c.Call("Awake", null); c.Call("OnEnable", null); }
		return c;
	}
	public T GetComponent<T> () => comps.OfType<T>().FirstOrDefault();
	public void SetActive (bool v) {
		// Components added while inactive never get Awake here, unlike Unity, which calls Awake
		// when the object is first activated.
		if (v != activeSelf) { activeSelf = v; SendMessage(v ? "OnEnable" : "OnDisable"); }
	}
	/// <summary>
	/// A message with no matching method is silently dropped, unlike Unity, whose default option
	/// logs an error.
	/// </summary>
	public void SendMessage (string m, object a = null) => comps.OfType<MonoBehaviour>().ToList().ForEach(c => c.Call(m, a));
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public T GetComponent<T> () => gameObject.GetComponent<T>();
	public void SendMessage (string m, object a = null) => gameObject.SendMessage(m, a);
	internal const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	internal void Call (string m, object a) {
		var f = GetType().GetMethods(any).FirstOrDefault(f => f.Name == m && f.GetParameters().All(p => a == null || p.ParameterType.IsInstanceOfType(a)));
		f?.Invoke(this, f.GetParameters().Length == 0 ? null : new[] { a });
	}
}

public class Transform : Component {
	public Vector3 position, localScale = new Vector3(1, 1, 1);
}

public class Behaviour : Component {
	public bool enabled = true;
	internal bool started;
	internal bool On => this && enabled && gameObject.activeSelf;
}

public class MonoBehaviour : Behaviour {
	public void StartCoroutine (IEnumerator e) => Engine.Step(new Engine.Routine { owner = this, e = e });
	public void StartCoroutine (string m) => StartCoroutine((IEnumerator)GetType().GetMethod(m, any).Invoke(this, null));
	public void StopCoroutine (IEnumerator e) => Engine.routines.RemoveAll(r => r.e == e);
}

public static class Engine {
	public class Routine { public MonoBehaviour owner; public IEnumerator e; public float at; }
	public static List<Routine> routines = new List<Routine>();
	public static float time, deltaTime = 0.02f, viewHalfWidth = 9;
	public static bool quit;
	public static Action<int> load;
	public static List<GameObject> Live () => GameObject.all.Where(g => g.activeSelf).ToList();
	public static List<Collider> Colliders () => Live().SelectMany(g => g.comps.OfType<Collider>()).ToList();
	internal static void Step (Routine r) {
		routines.Remove(r);
		if (!r.e.MoveNext()) return;
		r.at = time + ((r.e.Current as WaitForSeconds)?.seconds ?? deltaTime / 2);
		routines.Add(r);
	}
	public static void Frame () {
		var bs = Live().SelectMany(g => g.comps).OfType<MonoBehaviour>().ToList();
		foreach (var b in bs.Where(b => b.On && !b.started)) { b.started = true; b.Call("Start", null); }
		// Each runs once per frame with Update first, unlike Unity, where FixedUpdate runs ahead
		// of Update zero or more times per frame.
		foreach (var m in new[] { "Update", "FixedUpdate" }) foreach (var b in bs.Where(b => b.On)) b.Call(m, null);
		foreach (var r in Live().Select(g => g.GetComponent<Rigidbody>()).Where(r => r)) {
			var v = r.velocity + Vector3.down * (9.81f * deltaTime);
			var p = r.transform.position;
			var q = p + v * deltaTime;
			foreach (var b in Colliders().Select(c => c.transform)) {
				float top = b.position.y + b.localScale.y / 2;
				if (p.y >= top && q.y <= top && Math.Abs(q.x - b.position.x) * 2 <= b.localScale.x) { q.y = top; v.y = 0; }
			}
			r.transform.position = q;
			r.velocity = v;
		}
		var cam = Camera.main;
		float left = cam.transform.position.x - viewHalfWidth;
		// Sent every frame while a collider lies wholly left of the view, unlike Unity, which
		// sends it once when a renderer stops being seen by any camera.
		foreach (var c in Colliders().Where(c => c.transform.position.x + c.transform.localScale.x / 2 < left)) c.SendMessage("OnBecameInvisible");
		foreach (var r in routines.ToList()) if (!r.owner) routines.Remove(r); else if (time >= r.at) Step(r);
		time += deltaTime;
		Input.pressed.Clear();
	}
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds (float s) { seconds = s; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 down => new Vector3(0, -1, 0);
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
}

public static class Mathf {
	public static float Clamp (float v, float min, float max) => v < min ? min : v > max ? max : v;
}

public static class Random {
	static System.Random r = new System.Random();
	public static float value => (float)r.NextDouble();
	public static float Range (float min, float max) => min + value * (max - min);
}

public enum KeyCode { S, L, D, Escape }
public enum SystemLanguage { English, Japanese }

public static class Application {
	public static SystemLanguage systemLanguage = System.Globalization.CultureInfo.CurrentUICulture.Name.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
	public static int loadedLevel;
	public static void LoadLevel (int n) {
		var old = GameObject.all.Where(g => !g.kept).ToList();
		old.Where(g => g.activeSelf).ToList().ForEach(g => g.SendMessage("OnDisable"));
		old.ForEach(Object.Destroy);
		loadedLevel = n;
		Engine.load(n);
	}
	public static void CaptureScreenshot (string file, int size = 1) => Console.WriteLine("CaptureScreenshot " + file + " x" + size);
	public static void Quit () { Console.WriteLine("Quit"); Engine.quit = true; }
}

public static class PlayerPrefs {
	/// <summary>
	/// Values live only in memory, unlike Unity, which keeps them between runs.
	/// </summary>
	public static Dictionary<string, int> keys = new Dictionary<string, int>();
	public static int GetInt (string k) => keys.GetValueOrDefault(k);
	public static void SetInt (string k, int v) => keys[k] = v;
	public static void DeleteKey (string k) => keys.Remove(k);
}

public static class Input {
	public static HashSet<object> pressed = new HashSet<object>();
	public static bool GetKeyDown (KeyCode k) => pressed.Contains(k);
	/// <summary>
	/// True on the press frame like GetKeyDown, unlike Unity, which reports the frame the key is
	/// released.
	/// </summary>
	public static bool GetKeyUp (KeyCode k) => pressed.Contains(k);
	public static bool GetMouseButtonDown (int b) => pressed.Contains(b);
}

public class Camera : Behaviour {
	/// <summary>
	/// Throws when no object has the tag, unlike Unity, which gives null.
	/// </summary>
	public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
}

public class Rigidbody : Component {
	public Vector3 velocity;
	public void AddForce (Vector3 f) => velocity = velocity + f * Engine.deltaTime;
}

public class Collider : Component {
	internal bool Holds (Vector3 p) {
		var d = p - transform.position;
		var s = transform.localScale;
		return Math.Abs(d.x) * 2 <= s.x && Math.Abs(d.y) * 2 <= s.y && Math.Abs(d.z) * 2 <= s.z;
	}
}

public static class Physics {
	public static bool Raycast (Vector3 o, Vector3 d, float dist) {
		var cs = Engine.Colliders();
		for (float t = 0; t <= dist; t += 0.01f) if (cs.Any(c => c.Holds(o + d * t))) return true;
		return false;
	}
}

public class Animator : Behaviour {
	Dictionary<string, float> values = new Dictionary<string, float>();
	public void SetFloat (string k, float v) => values[k] = v;
	public void SetInteger (string k, int v) => values[k] = v;
	public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) {
		float n = values.GetValueOrDefault("jumpCount");
		return new AnimatorStateInfo { name = "Base Layer." + (n == 0 ? "Run" : "jump" + n) };
	}
}

public struct AnimatorStateInfo {
	public string name;
	public bool IsName (string n) => n == name;
}

public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public void Play () => PlayClipAtPoint(clip, transform.position);
	public static void PlayClipAtPoint (AudioClip c, Vector3 at) => Console.WriteLine("play " + c.name);
}

public class AndroidJavaObject {
	string n;
	public AndroidJavaObject (string name) { n = name; }
	public override string ToString () => n;
	public T GetStatic<T> (string f) => (T)(object)new AndroidJavaObject(n + "." + f);
	public void Call (string m, params object[] a) => CallStatic<object>(m, a);
	public void CallStatic (string m, params object[] a) => CallStatic<object>(m, a);
	public T CallStatic<T> (string m, params object[] a) {
		var call = n + "." + m + "(" + string.Join(", ", a.Select(x => x is Array r ? "[" + string.Join(", ", r.Cast<object>()) + "]" : x)) + ")";
		Console.WriteLine(call);
		return (T)(object)new AndroidJavaObject(call);
	}
}

public class AndroidJavaClass : AndroidJavaObject {
	public AndroidJavaClass (string name) : base(name) { }
}
}

namespace UnityEngine.UI {
public class Text : Component {
	string t;
	public string text { get => t; set { if (value != t) Console.WriteLine(t = value); } }
}
}
