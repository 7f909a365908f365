// Stand-in for the Unity engine's services: Application, Time, Input, Screen, PlayerPrefs,
// Resources, Physics and Debug. Not an engine: scenes are built by the host (see Host), nothing is
// rendered, there is no physics (a raycast hits nothing) and the preferences live in memory.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The scene's name when it was loaded by name, else null.
		/// </summary>
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// The last address OpenURL was given: there is no browser to open it.
		/// </summary>
		public static string openedURL { get; internal set; }

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static NetworkReachability internetReachability {
			get { return NetworkInterface.GetIsNetworkAvailable () ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		/// <summary>
		/// Asks for a scene: at the end of the frame the current scene's objects are destroyed and
		/// loadedLevel names the new scene, which the host then builds.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Host.loadPending = true;
			Host.pendingLevel = index;
			Host.pendingName = null;
		}

		public static void LoadLevel (string name)
		{
			Host.loadPending = true;
			Host.pendingLevel = -1;
			Host.pendingName = name;
		}

		public static void OpenURL (string url)
		{
			openedURL = url;
		}
	}

	public static class Time
	{
		internal static double clock;

		public static float time { get { return (float)clock; } }

		public static float deltaTime { get; internal set; }

		public static float unscaledDeltaTime { get; internal set; }

		/// <summary>
		/// 0 stops scaled time, and with it WaitForSeconds, Invoke and delayed Destroy.
		/// </summary>
		public static float timeScale { get; set; } = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get { return (Touch[])Host.touches.Clone (); } }

		public static int touchCount { get { return Host.touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return Host.touches [index];
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Host.keys.Contains (key);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;

		public static int height { get; internal set; } = 480;
	}

	/// <summary>
	/// Kept in memory. A key holds one value of one type: read as the other type it gives the
	/// default, as in Unity.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static void Save ()
		{
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The placeholder the host registered under that path (Host.SetResource), or null.
		/// </summary>
		public static Object Load (string path)
		{
			Object asset;
			Host.resources.TryGetValue (path, out asset);
			return asset;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>
		/// There is no physics here: the ray hits nothing.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default (RaycastHit);
			return false;
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Writes the message as a line of the log (standard error).
		/// </summary>
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir)
		{
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
