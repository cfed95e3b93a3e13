// Stand-in for the Unity engine, which can't run here:
// the members that the scripts call, and the engine's own part (a new scene, time, frames, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object { public string name; }

	public class Component : Object
	{
		public GameObject gameObject;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
	}

	public class GameObject : Object
	{
		internal List<Component> components = new();
		public Transform transform = new();
		public bool activeSelf = true;
		public GameObject(string name) { this.name = name; Engine.objects.Add(this); }
		/// <summary>
		/// Matches the whole name and includes inactive objects, whereas Unity's Find skips
		/// inactive objects and treats '/' as a hierarchy path.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;
	}

	public class Transform { public Vector3 position; public Quaternion rotation; }

	public record struct Vector3(float x, float y, float z);

	public record struct Quaternion(Vector3 eulerAngles)
	{
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(new Vector3(x, y, z));
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public class AudioClip : Object { public float length; }

	public class AudioSource : Component
	{
		public AudioClip clip;
		double end;
		public bool isPlaying => Engine.time < end;
		public void Play() => end = Engine.time + clip.length;
		public void Pause() => end = 0;
	}

	public class AnimationClip : Object { public float length; }

	public class Animation : Component
	{
		public AnimationClip clip;
		string playing;
		public void Play(string animation) => playing = animation;
		public bool IsPlaying(string animation) => playing == animation;
	}

	/// <summary>
	/// enabled starts false here, while a renderer added in Unity starts enabled.
	/// </summary>
	public class Renderer : Component { public bool enabled; }

	public class Collision { }

	public record WaitForSeconds(float seconds);

	// Unity's frame loop, with frames of 0.01 s.
	public static class Engine
	{
		static int frames;
		public static double time => frames / 100.0;
		internal static List<GameObject> objects = new();
		static List<(double at, IEnumerator routine)> waiting = new();

		public static void NewScene()
		{
			frames = 0;
			objects.Clear();
			waiting.Clear();
			PlayerPrefs.ints.Clear();
		}

		internal static void Resume(IEnumerator routine)
		{
			// Every yielded value is cast to WaitForSeconds, so yield return null throws here,
			// though Unity accepts it.
			if (routine.MoveNext())
				waiting.Add((time + ((WaitForSeconds)routine.Current).seconds, routine));
		}

		public static void Play(double seconds)
		{
			for (var end = frames + (int)Math.Round(seconds * 100); frames < end; frames++)
			{
				var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
				foreach (var s in scripts.Where(s => !s.started))
				{
					s.started = true;
					s.GetType().GetMethod("Start")?.Invoke(s, null);
				}
				foreach (var s in scripts)
					s.GetType().GetMethod("Update")?.Invoke(s, null);
				foreach (var w in waiting.Where(w => w.at <= time).ToList())
				{
					waiting.Remove(w);
					Resume(w.routine);
				}
			}
		}
	}
}
