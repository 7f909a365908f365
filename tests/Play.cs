using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The base of every test: a fresh engine and no saved preferences. The tests play the engine's
/// part: they build the objects a scene holds, run frames and send the clicks.
/// </summary>
public abstract class Play
{
	protected Play ()
	{
		Host.Reset ();
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// A scene object holding T, whose empty engine and NGUI fields get fresh objects, set up by
	/// the inspector action, then activated.
	/// </summary>
	protected static T Make<T> (Action<T> inspector = null) where T : Component
	{
		GameObject go = new GameObject (typeof (T).Name);
		go.SetActive (false);
		T c = go.AddComponent<T> ();
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType.Assembly == typeof (GameObject).Assembly && !f.FieldType.IsArray && f.GetValue (c) == null)
				f.SetValue (c, Fresh (f.FieldType, f.Name));
		if (inspector != null)
			inspector (c);
		go.SetActive (true);
		return c;
	}

	protected static object Fresh (Type type, string name)
	{
		GameObject go = new GameObject (name);
		if (type == typeof (GameObject))
			return go;
		if (type == typeof (Transform))
			return go.transform;
		if (typeof (Component).IsAssignableFrom (type))
			return typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (go, null);
		UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance (type);
		asset.name = name;
		return asset;
	}

	/// <summary>
	/// Fresh objects for an inspector array.
	/// </summary>
	protected static T[] Many<T> (int count)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
			items [i] = (T)Fresh (typeof (T), typeof (T).Name + i);
		return items;
	}

	protected static void Send (Component target, string method, object value = null)
	{
		target.gameObject.SendMessage (method, value);
	}

	protected static void Run (float seconds)
	{
		for (float t = 0; t < seconds - 0.001f; t += 0.05f)
			Host.Frame (0.05f);
	}

	/// <summary>
	/// Runs a frame and gives the scene loaded at its end.
	/// </summary>
	protected static int Loaded ()
	{
		Host.Frame (0.05f);
		return Application.loadedLevel;
	}

	/// <summary>
	/// The scene that a click on a freshly built and started T asks for.
	/// </summary>
	protected static int LoadedBy<T> (string click, Action<T> inspector = null) where T : Component
	{
		T target = Make<T> (inspector);
		Host.Frame (0.05f);
		Send (target, click);
		return Loaded ();
	}
}
