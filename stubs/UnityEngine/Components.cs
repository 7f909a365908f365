// Stand-in for the Unity engine's built-in components: Camera, Renderer, AudioSource, Animation,
// GUITexture, Collider, and the assets they hold. Not an engine: nothing is drawn, no sound is
// played and no animation runs; each keeps the state the game's code sets and reads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public int cullingMask = -1;

		/// <summary>
		/// The enabled cameras of the active scene objects.
		/// </summary>
		public static Camera[] allCameras {
			get {
				List<Camera> found = new List<Camera> ();
				foreach (GameObject go in Host.objects)
					if (!go.asset && go.activeInHierarchy)
						found.AddRange (Array.FindAll (go.GetComponents<Camera> (), c => c.enabled));
				return found.ToArray ();
			}
		}

		float HalfHeight (float depth)
		{
			return depth * MathF.Tan (fieldOfView * MathF.PI / 360f);
		}

		/// <summary>
		/// A plain perspective projection: x and y in 0..1 across the view, z the depth in front of
		/// the camera.
		/// </summary>
		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			Vector3 p = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float h = HalfHeight (p.z), aspect = (float)Screen.width / Screen.height;
			return new Vector3 (0.5f + p.x / (2 * h * aspect), 0.5f + p.y / (2 * h), p.z);
		}

		public Vector3 ViewportToWorldPoint (Vector3 position)
		{
			float h = HalfHeight (position.z), aspect = (float)Screen.width / Screen.height;
			Vector3 p = new Vector3 ((position.x - 0.5f) * 2 * h * aspect, (position.y - 0.5f) * 2 * h, position.z);
			return transform.position + transform.rotation * p;
		}
	}

	public class Material
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> ();

		public void SetColor (string propertyName, Color color)
		{
			colors [propertyName] = color;
		}

		public Color GetColor (string propertyName)
		{
			Color color;
			colors.TryGetValue (propertyName, out color);
			return color;
		}
	}

	public class Renderer : Component
	{
		[NonSerialized] Material instance;

		/// <summary>
		/// This renderer's own material, made on first use.
		/// </summary>
		public Material material { get { return instance ?? (instance = new Material ()); } }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;

		/// <summary>
		/// The clip last played with PlayOneShot: there is no sound to hear.
		/// </summary>
		public AudioClip lastOneShot;

		public bool isPlaying { get { return playing; } }

		public void Play ()
		{
			playing = true;
		}

		public void Stop ()
		{
			playing = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			lastOneShot = clip;
		}
	}

	public class AnimationClip : Object
	{
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip> ();
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void AddClip (AnimationClip clip, string newName)
		{
			clip.name = newName;
			clips [newName] = clip;
		}

		public AnimationClip GetClip (string name)
		{
			AnimationClip found;
			clips.TryGetValue (name, out found);
			return found;
		}

		public void Play ()
		{
			playing = clip != null;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class GUITexture : Behaviour
	{
		/// <summary>
		/// The texture's area on the screen, in pixels.
		/// </summary>
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition)
		{
			return pixelInset.Contains (screenPosition);
		}
	}

	public class Collider : Component
	{
	}

	/// <summary>
	/// What the host hands to OnCollisionEnter: the other object.
	/// </summary>
	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision (GameObject other)
		{
			gameObject = other;
		}
	}
}
