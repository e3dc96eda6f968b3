// A plain stand-in for the part of the Unity engine that the scripts in src/ call; not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public struct Quaternion { }

	public class Object
	{
		public string name;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var g = original as GameObject;
			var copy = new GameObject(g.name + "(Clone)");
			copy.transform.position = position;
			// Components are shallow copies, so their reference fields still point at the
			// original's objects, whereas Unity remaps references inside the copied hierarchy to
			// the clone.
			foreach (var c in g.components) copy.components.Add((Component)c.MemberwiseClone());
			copy.components.ForEach(c => c.gameObject = copy);
			GameObject.scene.Add(copy);
			return copy as T;
		}

		/// <summary>
		/// Removes the object at once, whereas Unity destroys it after the current frame's updates.
		/// </summary>
		public static void Destroy(Object o) => GameObject.scene.Remove(o as GameObject);
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new();
		public List<Component> components = new();
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;

		public GameObject(string name) { this.name = name; transform = new Transform { gameObject = this }; }
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		/// <summary>
		/// Forward, right and up are fixed world axes that ignore rotation, unlike Unity's, which
		/// turn with the object.
		/// </summary>
		public Vector3 forward => new Vector3(0, 0, 1);
		public Vector3 right => new Vector3(1, 0, 0);
		public Vector3 up => new Vector3(0, 1, 0);
	}

	/// <summary>
	/// Only the object's own active flag counts here; Unity also checks the enabled flag and
	/// whether the parents are active.
	/// </summary>
	public class Behaviour : Component { public bool isActiveAndEnabled => gameObject.activeSelf; }
	public class MonoBehaviour : Behaviour { }
	public class Light : Behaviour { }
	public class Texture : Object { }
	public class AudioClip : Object { }
	public class Collider : Component { public float radius = 0.5f; public bool isTrigger; }
	public struct RaycastHit { public Transform transform; }

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.scene.FirstOrDefault(g => g.activeSelf && g.tag == "MainCamera")?.GetComponent<Camera>();
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volume = 1) => Console.WriteLine($"{gameObject.name} plays {clip.name}");
	}

	public class Rigidbody : Component
	{
		public Vector3 force;
		public void AddForce(Vector3 f) => force += f;
	}

	public class Animator : Behaviour
	{
		HashSet<string> set = new();
		public bool GetBool(string name) => set.Contains(name);
		public void SetBool(string name, bool value) { if (value) set.Add(name); else set.Remove(name); }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask = -1)
		{
			hit = default;
			foreach (var c in GameObject.scene.Where(g => g.activeSelf && (layerMask >> g.layer & 1) == 1).Select(g => g.GetComponent<Collider>()).OfType<Collider>())
			{
				Vector3 m = origin - c.transform.position;
				float b = Vector3.Dot(m, direction), q = Vector3.Dot(m, m) - c.radius * c.radius, t = -b - MathF.Sqrt(b * b - q);
				if (q > 0 && t >= 0 && t <= maxDistance) { maxDistance = t; hit.transform = c.transform; }
			}
			return hit.transform != null;
		}
	}

	public static class LayerMask
	{
		public static string[] names = new string[32];
		public static int NameToLayer(string name) => Array.IndexOf(names, name);
	}

	public static class Input
	{
		static HashSet<string> held = new(), last = held;
		public static void Hold(params string[] names) { last = held; held = new(names); }
		public static bool GetButton(string name) => held.Contains(name);
		public static bool GetButtonDown(string name) => held.Contains(name) && !last.Contains(name);
		public static bool GetButtonUp(string name) => !held.Contains(name) && last.Contains(name);
		public static bool GetKey(string name) => GetButton(name);
	}

	/// <summary>
	/// Fixed at a quarter second, whereas Unity gives the real length of the last frame.
	/// </summary>
	public static class Time { public static float deltaTime => 0.25f; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
	public static class Application { public static bool quitting; public static void Quit() => quitting = true; }

	public static class Random
	{
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float RandomRange(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}

namespace UnityEngine.UI
{
	public class RawImage : Behaviour { public Texture texture; }
	public class Button : Behaviour { public ClickEvent onClick = new(); }
	public class ClickEvent
	{
		Action listeners;
		public void AddListener(Action call) => listeners += call;
		public void Invoke() => listeners?.Invoke();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string requested;
		public static void LoadScene(string name) => requested = name;
	}
}
