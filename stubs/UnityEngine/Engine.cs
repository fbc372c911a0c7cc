// Stand-in for the Unity engine: the scene, components, messages, game time and the host's frame loop. No renderer, physics solver or collision detection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
	public static List<GameObject> scene = new();
	public static Action<string> build;
	internal static List<(float, Action)> timers = new(), ends = new();

	internal static void At(List<(float, Action)> list, float delay, Action a) => list.Add((Time.time + delay, a));

	static void Due(List<(float, Action)> list)
	{
		foreach (var x in list.Where(x => x.Item1 <= Time.time).ToList())
		{
			list.Remove(x);
			x.Item2();
		}
	}

	static List<T> Live<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.comps).OfType<T>().ToList();

	static void Send(string method) => Live<MonoBehaviour>().ForEach(b => Call(b, method));

	internal static void Call(object o, string method, object arg = null) =>
		o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, arg == null ? null : new[] { arg });

	internal static void Wake()
	{
		var fresh = Live<MonoBehaviour>().Where(b => !b.woke).ToList();
		fresh.ForEach(b => b.woke = true);
		fresh.ForEach(b => Call(b, "Awake"));
		fresh.ForEach(b => Call(b, "Start"));
	}

	public static void Frame()
	{
		// Runs FixedUpdate exactly once per frame and moves each body by velocity alone, with no
		// gravity or collisions, unlike Unity's physics.
		Time.deltaTime = .02f * Time.timeScale;
		Time.time += Time.deltaTime;
		Wake();
		if (Time.timeScale > 0)
		{
			Send("FixedUpdate");
			foreach (var r in Live<Rigidbody2D>())
				r.transform.position += (Vector3)(r.velocity * Time.deltaTime);
		}
		Send("Update");
		Due(timers);
		Send("LateUpdate");
		Due(ends);
	}
}

public class Object {
	public string name;

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		var o = (GameObject)original;
		var copy = new GameObject(o.name) { tag = o.tag };
		// Copies only the object's own components, not its children, and ignores rotation, unlike
		// Unity, which clones the whole hierarchy.
		foreach (var c in o.comps.Skip(1))
		{
			var k = (Component)c.MemberwiseClone();
			k.gameObject = copy;
			copy.comps.Add(k);
		}
		copy.transform.position = position;
		return copy;
	}

	/// <summary>
	/// Removes only this object; its children stay in the scene, unlike Unity, which destroys them
	/// too.
	/// </summary>
	public static void Destroy(Object o, float delay = 0) => Engine.At(Engine.ends, delay, () => {
		if (o is Component c)
			c.gameObject.comps.Remove(c);
		else
			Engine.scene.Remove((GameObject)o);
	});
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	public bool activeSelf = true;
	internal List<Component> comps = new();

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}

	/// <summary>
	/// Does not hide children, which stay live, unlike Unity, where an inactive parent deactivates
	/// its hierarchy.
	/// </summary>
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T { gameObject = this };
		comps.Add(c);
		return c;
	}
	public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name);
	public void SendMessage(string method, object arg = null) => comps.ToList().ForEach(c => Engine.Call(c, method, arg));
	internal IEnumerable<GameObject> Tree() => transform.kids.SelectMany(k => k.gameObject.Tree()).Prepend(this);
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;

	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
	public T[] GetComponentsInChildren<T>() => gameObject.Tree().SelectMany(g => g.comps.OfType<T>()).ToArray();
	public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
}

public class Transform : Component {
	/// <summary>
	/// Positions are world positions only; children don't move with their parent as they do in
	/// Unity.
	/// </summary>
	public Vector3 position, localScale = new(1, 1, 1);
	public Transform parent;

	internal IEnumerable<Transform> kids => Engine.scene.Select(g => g.transform).Where(t => t.parent == this);
	public Transform root => parent == null ? this : parent.root;
	public Transform GetChild(int index) => kids.ElementAt(index);
	/// <summary>
	/// Fixed axes that ignore rotation, unlike Unity's.
	/// </summary>
	public Vector3 up => new(0, 1);
	public Vector3 right => new(1, 0);
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool woke;

	public void StartCoroutine(IEnumerator routine)
	{
		// Every yield must be a WaitForSeconds; Unity also accepts null and other yield
		// instructions.
		if (routine.MoveNext())
			Engine.At(Engine.timers, ((WaitForSeconds)routine.Current).seconds, () => StartCoroutine(routine));
	}

	public void Invoke(string method, float delay) => Engine.At(Engine.timers, delay, () => Engine.Call(this, method));
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public enum ForceMode2D { Impulse }

public class Rigidbody2D : Component {
	public Vector2 velocity;

	public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
	public void Sleep() => velocity = new();
	public void WakeUp() { }
}

public class Collider2D : Component { }
public class HingeJoint2D : Component { }

public class Collision2D {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public ContactPoint2D[] contacts;
}

public struct ContactPoint2D {
	public Vector2 point;
	public Collider2D collider;
}

public class Camera : Behaviour {
	public float orthographicSize;
	/// <summary>
	/// Takes the first camera in the scene and ignores the MainCamera tag that Unity requires.
	/// </summary>
	public static Camera main => Engine.scene.Select(g => g.GetComponent<Camera>()).First(c => c != null);
}

public class SpriteRenderer : Component {
	public Color color = Color.white;
}

public class AudioClip : Object { }

public class AudioSource : Behaviour {
	public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Time {
	public static float deltaTime, timeScale = 1, time;
}

public static class Application {
	public static int loadedLevel;
	public static string[] levels = { "Menu", "game1", "game2" };

	public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(levels, name));
	public static void LoadLevel(int index)
	{
		loadedLevel = index;
		Engine.scene.Clear();
		Engine.timers.Clear();
		Engine.ends.Clear();
		Engine.build(levels[index]);
		Engine.Wake();
	}
	public static void OpenURL(string url) => Console.WriteLine("open " + url);
}

public static class Mathf {
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	public static float SmoothStep(float from, float to, float t)
	{
		t = Math.Clamp(t, 0f, 1f);
		return from + (to - from) * t * t * (3 - 2 * t);
	}
}

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
	public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
	public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
	public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
	public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
	public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
	public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion {
	public static Quaternion identity;
}

public struct Color {
	public float r, g, b, a;
	public static Color white => new() { r = 1, g = 1, b = 1, a = 1 };
}

public class SelectionBaseAttribute : Attribute { }
public class HeaderAttribute : Attribute {
	public HeaderAttribute(string header) { }
}
public class SpaceAttribute : Attribute {
	public SpaceAttribute(float height) { }
}
