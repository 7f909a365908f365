// Stand-in for the Unity engine: UnityEngine.Object and GameObject. Not an engine: it keeps the
// objects, their components and tags, and delivers messages; it renders and simulates nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object tests false and equals null.
		public static implicit operator bool (Object obj)
		{
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static Object Instantiate (Object original)
		{
			return Host.Instantiate ((GameObject)original, null, Quaternion.identity);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Instantiate ((GameObject)original, position, rotation);
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		/// <summary>
		/// Destroys a GameObject with its children, or one component, at the end of the frame in
		/// which the delay (scaled time) has passed.
		/// </summary>
		public static void Destroy (Object obj, float t)
		{
			if (obj)
				Host.destroys.Add (new Host.Due (obj, null, Time.clock + t));
		}

		public static void DestroyImmediate (Object obj)
		{
			Host.Kill (obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, asset;
		public string tag = "Untagged";
		public int layer;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.owner = this;
			components.Add (transform);
			Host.objects.Add (this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Sends Awake (once) and OnEnable when the object becomes active in the hierarchy, and
		/// OnDisable when it stops being so.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Host.Notify (this, value);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default (T);
		}

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T)
					found.Add ((T)(object)c);
			return found.ToArray ();
		}

		public T AddComponent<T> () where T : Component
		{
			T c = (T)Activator.CreateInstance (typeof (T));
			c.owner = this;
			components.Add (c);
			if (activeInHierarchy)
				Host.Awaken (c as Behaviour);
			return c;
		}

		/// <summary>
		/// Calls the method of that name, private or not, on each MonoBehaviour of this object: how
		/// NGUI delivers clicks and presses, and the host its messages.
		/// </summary>
		public void SendMessage (string methodName)
		{
			SendMessage (methodName, null);
		}

		public void SendMessage (string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ())
				received |= Host.Send (b, methodName, value);
			if (!received)
				throw new MissingMethodException ("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Host.objects.Find (go => !go.asset && go.tag == tag && go.activeInHierarchy);
		}

		/// <summary>
		/// Every active scene object with that tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.objects.FindAll (go => !go.asset && go.tag == tag && go.activeInHierarchy).ToArray ();
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectWithTag (tag);
		}
	}
}
