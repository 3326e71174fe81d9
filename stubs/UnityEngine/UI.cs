// Stand-in for the Unity engine's UI, event system, scene list and standard-assets input packages.
// Nothing is drawn: the host presses and clicks the elements by name.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public Sprite sprite;

		/// <summary>Kept between 0 and 1, as the engine does.</summary>
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0, 1); }
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public UnityEvent onClick = new UnityEvent ();
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction> ();

		public void AddListener (UnityAction call) { calls.Add (call); }
		public void Invoke () { calls.ForEach (call => call ()); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The build's scene list: each scene's name and what builds its objects.</summary>
		public static readonly List<(string name, Action build)> buildScenes = new List<(string name, Action build)> ();
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	/// <summary>The standard assets' input package; no script here calls it.</summary>
	public static class CrossPlatformInputManager
	{
	}
}
