// Stand-in for the Unity engine: the frame loop, scene loading and the engine's static services
// (Application, Time, PlayerPrefs, Debug, Random, Mathf, Screen, RenderSettings, AudioListener,
// Resources). PlayerPrefs live in memory only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The engine's part of a frame, driven by whoever hosts the game.</summary>
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		internal static double now;
		internal static int? pendingLevel;
		static int frameCount;

		/// <summary>Set by Application.Quit.</summary>
		public static bool ended;

		/// <summary>Runs one frame: Start for new scripts, Update for all, then the coroutines, then a requested scene load.</summary>
		public static void Frame (float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			var scripts = objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (var s in scripts.Where (s => !s.started))
				if (Runs (s)) {
					s.started = true;
					Call (s, "Start");
				}
			foreach (var s in scripts)
				if (s.started && Runs (s))
					Call (s, "Update");
			foreach (var r in routines.ToList ()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (r.frame < frameCount && now >= r.until && !Step (r))
					routines.Remove (r);
			}
			if (pendingLevel != null)
				Load (pendingLevel.Value);
		}

		static bool Runs (MonoBehaviour s) { return s && s.enabled && s.gameObject.activeInHierarchy; }

		/// <summary>Destroys every object of the scene and builds the scene of that build index.</summary>
		public static void Load (int index)
		{
			pendingLevel = null;
			objects.ToList ().ForEach (Object.Destroy);
			routines.Clear ();
			Application.loadedLevel = index;
			Console.WriteLine ("scene " + index + " " + SceneManager.buildScenes [index].name);
			SceneManager.buildScenes [index].build ();
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step (r))
				routines.Add (r);
		}

		// Runs the routine to its next yield; false when it has ended. null waits a frame,
		// WaitForSeconds waits in scaled time.
		static bool Step (Routine r)
		{
			if (!r.body.MoveNext ())
				return false;
			var wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : now + wait.seconds;
			r.frame = frameCount;
			return true;
		}

		/// <summary>Calls a method of a script by name, private too, as the engine calls Start and Update.</summary>
		internal static object Call (object target, string method, params object[] args)
		{
			var m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m == null ? null : m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The load takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }
		public static void LoadLevel (string name) { LoadLevel (SceneManager.buildScenes.FindIndex (s => s.name == name)); }
		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.ended = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object> ();

		public static int GetInt (string key) { return prefs.TryGetValue (key, out var v) && v is int i ? i : 0; }
		public static string GetString (string key) { return prefs.TryGetValue (key, out var v) && v is string s ? s : ""; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void DeleteAll () { prefs.Clear (); }
	}

	/// <summary>The engine's log goes to standard error.</summary>
	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Mathf
	{
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
	}

	public static class Screen
	{
		public static bool lockCursor;
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Resources
	{
		/// <summary>The asset when the game's Resources folder beside the build holds a file of that name, else null.</summary>
		public static T Load<T> (string path) where T : Object, new ()
		{
			var folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			return Directory.Exists (folder) && Directory.GetFiles (folder, path + ".*").Length > 0 ? new T { name = path } : null;
		}
	}
}
