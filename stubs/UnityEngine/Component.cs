// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour and Transform. Not an engine:
// the messages (Awake, OnEnable, Start, Update...) come from Host, which the example and the tests
// drive frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Animation animation { get { return GetComponent<Animation> (); } }

		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public T GetComponent<T> ()
		{
			return owner.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			return owner.GetComponents<T> ();
		}

		/// <summary>
		/// Its own object's components first, then those of the active children, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, List<T> found)
		{
			found.AddRange (t.owner.GetComponents<T> ());
			foreach (Transform child in t.children)
				if (child.owner.activeInHierarchy)
					Collect (child, found);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		[NonSerialized] internal bool awoken, started;

		public bool enabled {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				if (awoken && owner.activeInHierarchy)
					Host.Send (this, value ? "OnEnable" : "OnDisable", null);
			}
		}

		public bool isActiveAndEnabled { get { return on && !destroyed && owner.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield now; it resumes on a later frame after
		/// yield return null, or once a WaitForSeconds has passed in scaled time.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Host.Step (new Host.Routine { owner = this, steps = routine });
		}

		public void StopAllCoroutines ()
		{
			Host.routines.RemoveAll (r => r.owner == this);
		}

		public void Invoke (string methodName, float time)
		{
			Host.invokes.Add (new Host.Due (this, methodName, Time.clock + time));
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Setting the parent keeps the world position, rotation and scale, as in Unity.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				bool was = owner.activeInHierarchy;
				Attach (value);
				position = p;
				rotation = r;
				localScale = value == null ? s : Divide (s, value.lossyScale);
				if (was != owner.activeInHierarchy)
					Host.Notify (owner, !was);
			}
		}

		internal void Attach (Transform newParent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		internal Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		internal Vector3 TransformPoint (Vector3 p)
		{
			return position + rotation * Vector3.Scale (lossyScale, p);
		}

		internal Vector3 InverseTransformPoint (Vector3 p)
		{
			return Divide (Quaternion.Inverse (rotation) * (p - position), lossyScale);
		}

		static Vector3 Divide (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x / b.x, a.y / b.y, a.z / b.z);
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		/// <summary>
		/// Turns about the object's own axes, in Unity's Z-X-Y order.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void Rotate (Vector3 eulers)
		{
			Rotate (eulers.x, eulers.y, eulers.z);
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 1e-5f)
				rotation = Quaternion.LookRotation (direction);
		}
	}
}
