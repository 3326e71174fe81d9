// Stand-in for the Unity engine: its objects, components and scripts, as far as the game's scripts,
// the example and the tests use them. Not the engine; it does only what these callers need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Dead (Object o) { return ReferenceEquals (o, null) || o.destroyed; }

		// As in the engine, a destroyed object compares equal to null and converts to false.
		public static bool operator == (Object a, Object b) { return Dead (a) ? Dead (b) : !Dead (b) && ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead (o); }

		public static void Destroy (Object obj)
		{
			if (Dead (obj))
				return;
			// Unlike Unity, which destroys at the end of the frame, this marks the object, its
			// children and their components at once and drops them from Engine.objects.
			obj.destroyed = true;
			if (!(obj is GameObject go))
				return;
			foreach (var g in Engine.objects.Where (g => g.transform.IsChildOf (go.transform)).ToList ()) {
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			}
			Engine.objects.RemoveAll (g => g.destroyed);
		}

		public static Object FindObjectOfType (Type type)
		{
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { name = name, gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// Here a tag that no object uses gives null, whereas Unity throws when the tag is not
		/// defined in its tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray (); }

		/// <summary>Calls the named method, private too, on each script of this object.</summary>
		public void SendMessage (string methodName, object value)
		{
			// A script without the named method is skipped silently here. Unity's SendMessage by
			// default logs an error when no component receives the message.
			foreach (var c in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message) { Debug.Log (message); }

		/// <summary>Runs the coroutine up to its first yield now; the frame loop resumes it.</summary>
		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine (this, routine); }
		public void StartCoroutine (string methodName) { StartCoroutine ((IEnumerator)Engine.Call (this, methodName)); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>Positions are world positions; a parent only decides what is active. Rotations are kept as Euler angles.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		Vector3 angles;
		public Transform parent { get; private set; }

		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}
		public Quaternion localRotation {
			get { return Quaternion.Euler (angles.x, angles.y, angles.z); }
			set { eulerAngles = value.eulerAngles; }
		}

		static float Wrap (float degrees) { return (degrees % 360 + 360) % 360; }

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = new Vector3 (angles.x + xAngle, angles.y + yAngle, angles.z + zAngle);
		}

		public void LookAt (Transform target)
		{
			float dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
			double toDegrees = 180 / Math.PI;
			eulerAngles = new Vector3 ((float)(-Math.Atan2 (dy, Math.Sqrt (dx * dx + dz * dz)) * toDegrees), (float)(Math.Atan2 (dx, dz) * toDegrees), 0);
		}

		public void SetParent (Transform p) { parent = p; }

		internal bool IsChildOf (Transform t) { return this == t || parent != null && parent.IsChildOf (t); }
	}
}
