// Stand-in for the Unity engine: only what the scripts and the host call. It prints what would be seen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Object
{
	public string name;
}

public class Texture2D : Object
{
}

public class AudioClip : Object
{
}

public class GameObject : Object
{
	public static List<GameObject> scene = new();
	private List<Component> components = new();
	private bool shown = true;

	public GameObject(string name)
	{
		this.name = name;
		scene.Add(this);
	}

	public static GameObject Find(string name) => scene.Find(o => o.name == name && o.shown);

	public bool active
	{
		set
		{
			shown = value;
			Console.WriteLine(name + (value ? " shown" : " hidden"));
		}
	}

	public GameObject gameObject => this;
	public Animation animation => GetComponent<Animation>();
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	/// <summary>
	/// Only public methods are found here and a missing receiver is silently skipped, unlike Unity,
	/// which also calls private methods and by default logs an error when nothing receives.
	/// </summary>
	public void SendMessage(string method)
	{
		foreach (Component c in components)
			c.GetType().GetMethod(method)?.Invoke(c, null);
	}
}

public class Component
{
	public GameObject gameObject;
	public AudioSource audio => gameObject.GetComponent<AudioSource>();
	public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
}

public class AudioSource : Component
{
	public void PlayOneShot(AudioClip clip) => Console.WriteLine(gameObject.name + " sounds " + clip.name);
}

public class Animation : Component
{
	public void Play(string animation) => Console.WriteLine(gameObject.name + " plays " + animation);
}

public class GUITexture : Component
{
	public Rectangle rect;

	public Texture2D texture
	{
		set { Console.WriteLine(gameObject.name + " shows " + value.name); }
	}

	public bool HitTest(Point position) => rect.Contains(position);
}

public class WaitForSeconds(float seconds)
{
	public float seconds = seconds;
}

public class MonoBehaviour : Component
{
	private static float time;
	public static List<(float at, IEnumerator routine)> waiting = new();

	// A coroutine runs to its next yield; a WaitForSeconds holds it there.
	private static void Resume(IEnumerator routine)
	{
		// Any yield other than WaitForSeconds, such as null, ends the coroutine here, unlike
		// Unity, which resumes it next frame.
		if (routine.MoveNext() && routine.Current is WaitForSeconds wait)
			waiting.Add((time + wait.seconds, routine));
	}

	public void StartCoroutine_Auto(IEnumerator routine) => Resume(routine);

	// The host moves the clock on.
	public static void Pass(float seconds)
	{
		time += seconds;
		foreach (var w in waiting.FindAll(w => w.at <= time + 0.0001f))
		{
			waiting.Remove(w);
			Resume(w.routine);
		}
	}
}

public enum TouchPhase
{
	Began,
	Ended
}

public struct Touch
{
	public TouchPhase phase;
	public Point position;
}

public enum KeyCode
{
	Escape
}

// Fed by the host for one frame.
public static class Input
{
	public static List<Touch> touches = new();
	public static KeyCode? key;
	public static int touchCount => touches.Count;
	public static Touch GetTouch(int i) => touches[i];
	public static bool GetKeyDown(KeyCode code) => key == code;
}

public enum RuntimePlatform
{
	LinuxPlayer,
	Android
}

public static class Application
{
	public static RuntimePlatform platform;
	public static void OpenURL(string url) => Console.WriteLine("open " + url);
	public static void LoadLevel(string scene) => Console.WriteLine("load " + scene);
}

// Kept as key=value lines, so they last between starts.
public static class PlayerPrefs
{
	private const string file = "PlayerPrefs.txt";

	private static Dictionary<string, int> Read() => File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

	public static bool HasKey(string key) => Read().ContainsKey(key);
	public static int GetInt(string key) => Read().GetValueOrDefault(key);

	/// <summary>
	/// Each SetInt rewrites the file at once, unlike Unity, which keeps changes in memory until
	/// Save or quitting.
	/// </summary>
	public static void SetInt(string key, int value)
	{
		Dictionary<string, int> prefs = Read();
		prefs[key] = value;
		File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
	}
}
