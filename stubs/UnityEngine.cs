// Stand-in for the Unity 4 engine: the members the scripts call, in plain form, and a plain frame loop.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;
public class Object {
	public string name;
	bool destroyed;
	public static implicit operator bool (Object o) => (object)o != null && !o.destroyed;
	public static void Destroy (Object o) {
		// Takes effect at once and reaches only the object's own components, while Unity destroys
		// at the end of the frame and also destroys child objects.
		o.destroyed = true;
		if (o is GameObject g) foreach (Component c in g.components) c.destroyed = true;
	}
	/// <summary>
	/// Returns nothing and copies only the components, not child objects, unlike Unity's
	/// Instantiate, which returns the clone.
	/// </summary>
	public static void Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject g = ((Component)original).gameObject, copy = new GameObject(g.name);
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		foreach (Component c in g.components) copy.Add((Component)c.MemberwiseClone());
	}
	public static T[] FindObjectsOfType<T> () where T : MonoBehaviour => Player.all.OfType<T>().Where(b => b && b.gameObject.activeSelf).ToArray();
}

public class GameObject : Object {
	public Transform transform;
	public bool activeSelf = true;
	internal List<Component> components = new();
	public GameObject (string name) {
		this.name = name;
		transform = new Transform { gameObject = this };
	}
	/// <summary>
	/// Only sets the flag; Unity would also send OnEnable or OnDisable.
	/// </summary>
	public void SetActive (bool value) => activeSelf = value;
	public T AddComponent<T> () where T : Component, new() => Add(new T());
	internal T Add<T> (T c) where T : Component {
		c.gameObject = this;
		components.Add(c);
		if (c is MonoBehaviour b) {
			Player.all.Add(b);
			b.Send("Awake");
		}
		return c;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public Collider collider => GetComponent<Collider>();
	public Animation animation => GetComponent<Animation>();
	public T GetComponent<T> () => gameObject.components.OfType<T>().FirstOrDefault();
}

public class MonoBehaviour : Component {
	internal bool started;
	internal void Send (string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	public void StartCoroutine (IEnumerator routine) {
		// Any yielded value other than WaitForSeconds, null included, counts as no wait, so a
		// routine started during Update can resume in that same frame's waiting pass, whereas
		// Unity resumes a null yield on the next frame.
		if (routine.MoveNext()) Player.waiting.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}
	public void Invoke (string method, float time) => StartCoroutine(Later(method, time));
	IEnumerator Later (string method, float time) {
		yield return new WaitForSeconds(time);
		Send(method);
	}
}

// The host's part: a fresh scene, then a frame at a time.
public static class Player {
	internal static List<MonoBehaviour> all = new();
	internal static List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new();
	public static void Load () {
		all.Clear();
		waiting.Clear();
		Time.time = 0;
	}
	public static void Frame (float deltaTime) {
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		foreach (MonoBehaviour b in all.ToArray())
			if (b && b.gameObject.activeSelf) {
				if (!b.started) b.Send("Start");
				b.started = true;
				b.Send("Update");
			}
		foreach (var w in waiting.ToArray())
			if (w.at <= Time.time) {
				waiting.Remove(w);
				if (w.owner) w.owner.StartCoroutine(w.routine);
			}
		all.RemoveAll(b => !b);
		Input.down.Clear();
	}
}

public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition;
	public Quaternion rotation;
	public Vector3 position {
		// Adds the parent's position only, ignoring its rotation and scale, which Unity applies.
		get => parent ? parent.position + localPosition : localPosition;
		set => localPosition = parent ? value - parent.position : value;
	}
	public Vector3 forward {
		get {
			Quaternion r = rotation;
			return new Vector3(2 * (r.x * r.z + r.w * r.y), 2 * (r.y * r.z - r.w * r.x), 1 - 2 * (r.x * r.x + r.y * r.y));
		}
	}
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static float Distance (Vector3 a, Vector3 b) {
		Vector3 d = a - b;
		return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}
	public Vector3 normalized => this * (1 / System.Math.Max(Distance(this, new Vector3()), 1e-5f));
	public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion {
	public float x, y, z, w;
}

// A 60 degree view (tan 30 = 0.57735) of a 640 x 480 screen, along +z.
public class Camera : Component {
	public static Camera main;
	public float nearClipPlane = 0.3f;
	public Vector3 ScreenToWorldPoint (Vector3 p) {
		float h = 0.57735f * p.z;
		return transform.position + new Vector3((p.x / 320 - 1) * h * 4 / 3, (p.y / 240 - 1) * h, p.z);
	}
}

public class AudioClip : Object { }

public class AudioSource : Component {
	public float pitch = 1;
	public void PlayOneShot (AudioClip clip) => System.Console.WriteLine("AudioSource: plays " + clip.name);
}

/// <summary>
/// Velocity is only stored; no frame moves the transform or applies gravity, unlike Unity's
/// physics.
/// </summary>
public class Rigidbody : Component {
	public bool isKinematic, useGravity = true;
	public Vector3 velocity;
	public void AddForce (Vector3 force, ForceMode mode) => velocity += force;
}

public enum ForceMode { VelocityChange }

public class Collider : Component {
	public bool enabled = true;
}

public class Animation : Component {
	public float length;
	float end;
	public bool isPlaying => Time.time < end;
	public void Play () => end = Time.time + length;
}

public static class Time {
	public static float time, deltaTime;
}

public static class Random {
	static System.Random random = new();
	public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public enum KeyCode { Space }

public static class Input {
	public static Vector3 mousePosition;
	public static bool mouseHeld;
	public static HashSet<string> down = new();
	public static bool GetMouseButton (int button) => button == 0 && mouseHeld;
	public static bool GetButtonDown (string name) => down.Contains(name);
	public static bool GetKeyDown (KeyCode key) => down.Contains(key.ToString());
}

public static class PlayerPrefs {
	const string file = "PlayerPrefs.txt";
	static Dictionary<string, float> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1])) : new();
	public static float GetFloat (string key) => prefs.GetValueOrDefault(key);
	public static void SetFloat (string key, float value) => prefs[key] = value;
	public static void Save () => File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
}

public class HideInInspector : System.Attribute { }

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds (float seconds) => this.seconds = seconds;
}
