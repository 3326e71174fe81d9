// The engine's part at run time: runs the frames and hands the player's input, one command a line,
// to the game's scripts. `dotnet run --project example`; the commands are listed in README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameConsole
{
	const float FrameLength = 1 / 30f;
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	// The trigger zones that the player is in.
	static readonly List<GameObject> inside = new List<GameObject> ();

	static GameConsole ()
	{
		Scenes.Register ();
	}

	public static void Main ()
	{
		Start (0);
		string line;
		while (!Engine.ended && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>Loads the scene of that build index and runs its first frame.</summary>
	public static void Start (int scene)
	{
		Engine.ended = false;
		inside.Clear ();
		Engine.Load (scene);
		Frame ();
	}

	static void Frame ()
	{
		foreach (var zone in inside.Where (z => z && z.activeInHierarchy).ToList ())
			zone.SendMessage ("OnTriggerStay", PlayerCollider ());
		Engine.Frame (FrameLength);
	}

	static Collider PlayerCollider ()
	{
		return GameObject.FindGameObjectWithTag ("Player").GetComponent<Collider> ();
	}

	static GameObject Named (string name)
	{
		return Engine.objects.FirstOrDefault (g => g.name == name);
	}

	// The element when the player can reach it: active in the hierarchy, and enabled if a button.
	static GameObject Usable (string name)
	{
		var g = Named (name);
		if (g != null && g.activeInHierarchy && (g.GetComponent<Button> ()?.enabled ?? true))
			return g;
		Console.WriteLine (name + " can't be clicked");
		return null;
	}

	public static void Run (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words [0].StartsWith ("#"))
			return;
		var arg = words.Length > 1 ? words [1] : "";
		switch (words [0]) {
		case "wait":
			for (int n = (int)Math.Round (float.Parse (arg, Invariant) / FrameLength); n > 0; n--)
				Frame ();
			return;
		case "click":
			Usable (arg)?.GetComponent<Button> ()?.onClick.Invoke ();
			break;
		case "down":
			Usable (arg)?.GetComponent<IPointerDownHandler> ()?.OnPointerDown (new PointerEventData ());
			break;
		case "up":
			Usable (arg)?.GetComponent<IPointerUpHandler> ()?.OnPointerUp (new PointerEventData ());
			break;
		case "enter":
		case "exit":
			var zone = Named (arg);
			if (words [0] == "enter")
				inside.Add (zone);
			else
				inside.Remove (zone);
			zone.SendMessage (words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", PlayerCollider ());
			break;
		case "move":
			var p = words.Skip (1).Select (w => float.Parse (w, Invariant)).ToArray ();
			PlayerCollider ().transform.position = new Vector3 (p [0], p [1], p [2]);
			break;
		case "set":
			Member (arg, words [2]);
			return;
		case "get":
			Console.WriteLine (Convert.ToString (Member (arg), Invariant));
			return;
		case "look":
			Look ();
			return;
		default:
			Console.WriteLine ("unknown command " + words [0]);
			return;
		}
		Frame ();
	}

	// TYPE.PATH: a static member of TYPE, else a member of the first active object that holds TYPE,
	// then fields and properties along the path. With a value, the last one is set to it.
	static object Member (string path, string value = null)
	{
		var names = path.Split ('.');
		var type = new[] { typeof (gameplay).Assembly, typeof (Engine).Assembly }.SelectMany (a => a.GetTypes ()).First (t => t.Name == names [0]);
		object owner = null;
		for (int i = 1; i < names.Length; i++) {
			var member = (owner?.GetType () ?? type).GetMember (names [i], Members).First ();
			var field = member as FieldInfo;
			var property = member as PropertyInfo;
			if (i == 1 && !(field?.IsStatic ?? property.GetMethod.IsStatic))
				owner = UnityEngine.Object.FindObjectOfType (type);
			if (value != null && i == names.Length - 1) {
				var memberType = field?.FieldType ?? property.PropertyType;
				var converted = Convert.ChangeType (value, memberType, Invariant);
				if (field != null)
					field.SetValue (owner, converted);
				else
					property.SetValue (owner, converted);
				return null;
			}
			owner = field != null ? field.GetValue (owner) : property.GetValue (owner);
		}
		return owner;
	}

	static void Look ()
	{
		Console.WriteLine ("scene " + Application.loadedLevel + " " + SceneManager.buildScenes [Application.loadedLevel].name);
		var active = Engine.objects.Where (g => g.activeInHierarchy).ToList ();
		Console.WriteLine ("objects: " + string.Join (", ", active.Select (g => g.name)));
		foreach (var g in active) {
			var text = g.GetComponent<Text> ();
			var anim = g.GetComponent<Animation> ();
			if (text != null)
				Console.WriteLine ("text " + g.name + ": " + text.text);
			if (anim?.playing != null)
				Console.WriteLine ("animation " + g.name + ": " + anim.playing);
		}
		Console.WriteLine ("prefs: " + string.Join (", ", PlayerPrefs.prefs.Select (p => p.Key + "=" + p.Value)));
	}
}
