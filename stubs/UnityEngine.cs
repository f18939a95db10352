// Stand-in for the Unity engine: what the scripts, start and tests use, played in 1/60 s frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);
public record WaitForSeconds(float seconds);

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public record struct Rect(float x, float y, float width, float height)
{
	public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
}

public class GameObject
{
	internal static List<GameObject> scene = new();
	internal List<Component> components = new();
	public string name, tag;
	public Transform transform;

	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); scene.Add(this); }
	public GUITexture guiTexture => GetComponent<GUITexture>();
	public Renderer renderer => GetComponent<Renderer>();
	public T AddComponent<T>() where T : Component, new() { T c = new() { gameObject = this }; components.Add(c); return c; }
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public static GameObject Find(string name) => scene.Find(o => o.name == name);
	internal static IEnumerable<T> All<T>() => scene.SelectMany(o => o.components.OfType<T>());
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T[] GetComponentsInChildren<T>() where T : Component => GameObject.All<T>().Where(c => c.transform.IsChildOf(transform)).ToArray();
}

public class Transform : Component
{
	public Transform parent;
	public Vector3 localPosition, eulerAngles;
	public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
	public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
	public bool IsChildOf(Transform t) => this == t || parent != null && parent.IsChildOf(t);
}

public class MonoBehaviour : Component
{
	internal static List<(float due, MonoBehaviour owner, string name, IEnumerator routine)> waiting = new();
	internal bool started;

	public static void print(object message) => Debug.Log(message);
	public static T FindObjectOfType<T>() => GameObject.All<T>().FirstOrDefault();
	public void Invoke(string name, float seconds) => waiting.Add((Time.time + seconds, this, name, null));
	public void StartCoroutine(string name) => Resume(name, (IEnumerator)Call(name));
	/// <summary>
	/// Also drops pending Invoke calls of that name, unlike Unity, whose StopCoroutine leaves
	/// Invoke untouched.
	/// </summary>
	public void StopCoroutine(string name) => waiting.RemoveAll(w => w.owner == this && w.name == name);

	internal void Resume(string name, IEnumerator routine)
	{
		if (routine == null) Call(name);
		else if (routine.MoveNext()) waiting.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), this, name, routine));
	}

	/// <summary>
	/// Only non-public methods are found, so a public Start, Update or OnGUI is never called,
	/// unlike Unity, which calls them whatever their access.
	/// </summary>
	internal object Call(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class GUITexture : Component
{
	public Rect pixelInset;
	public Rect GetScreenRect() => pixelInset with { x = transform.position.x * Screen.width + pixelInset.x, y = transform.position.y * Screen.height + pixelInset.y };
}

public class GUIText : Component { public string text; public int fontSize; }
public class GUIStyle { }
public class Material { public Vector2 mainTextureOffset; }
public class Renderer : Component { public Material material = new(); }
public class Camera : Component { }
/// <summary>
/// Fixed at 1920×1080, whereas Unity reports the real window size.
/// </summary>
public static class Screen { public static int width = 1920, height = 1080; }
/// <summary>
/// Advances only inside Application.Play, by 1/60 s per frame, not by real time as in Unity.
/// </summary>
public static class Time { public static float time; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Input
{
	public static Vector3 mousePosition;
	public static bool mouseDown;
	/// <summary>
	/// True on every frame the button is held, unlike Unity, where it is true only in the frame the
	/// press begins.
	/// </summary>
	public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
}

public static class PlayerPrefs
{
	static Dictionary<string, int> ints = new();
	public static void SetInt(string key, int value) => ints[key] = value;
	public static int GetInt(string key) => ints.GetValueOrDefault(key);
	public static void DeleteAll() => ints.Clear();
}

public static class Application
{
	public static Dictionary<string, Action> scenes = new();
	public static string loadedLevelName;
	static string next;

	public static void LoadLevel(string name) => next = name;

	public static void Play(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++) {
			var behaviours = GameObject.All<MonoBehaviour>().ToList();
			foreach (var b in behaviours.Where(b => !b.started)) {
				b.started = true;
				b.Call("Start");
			}
			behaviours.ForEach(b => b.Call("Update"));
			foreach (var w in MonoBehaviour.waiting.Where(w => w.due <= Time.time).ToList()) {
				MonoBehaviour.waiting.Remove(w);
				w.owner.Resume(w.name, w.routine);
			}
			behaviours.ForEach(b => b.Call("OnGUI"));
			if (next != null) {
				Debug.Log("LoadLevel " + next);
				GameObject.scene.Clear();
				MonoBehaviour.waiting.Clear();
				loadedLevelName = next;
				next = null;
				// A name with no builder still clears the scene and leaves it empty, whereas Unity
				// logs an error and keeps the current scene.
				scenes.GetValueOrDefault(loadedLevelName)?.Invoke();
			}
			Time.time += 1 / 60f;
		}
	}
}
