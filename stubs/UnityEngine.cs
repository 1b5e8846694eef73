// Stand-in for the Unity engine: only what the menu scripts call.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public void SendMessage (string methodName)
		{
			// Calls only this object's own method and throws if it is missing, whereas Unity sends
			// to every component and only logs an error.
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null);
		}
	}

	public class GameObject
	{
		static Dictionary<string, GameObject> scene = new ();

		public bool activeSelf = true;

		public GameObject (string name)
		{
			// Unity's Find reads a slash as a path through parents; here the whole name is one
			// key.
			scene [name] = this;
		}

		public static GameObject Find (string name)
		{
			return scene.GetValueOrDefault (name);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}

		public static void LoadLevel (string name)
		{
			Console.WriteLine ("LoadLevel " + name);
		}

		public static void Quit ()
		{
			Console.WriteLine ("Quit");
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs = new ();

		public static bool HasKey (string key)
		{
			return prefs.ContainsKey (key);
		}

		public static void DeleteKey (string key)
		{
			prefs.Remove (key);
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static int GetInt (string key)
		{
			return prefs.GetValueOrDefault (key);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class WWW
	{
		static byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10 };
		byte[] bytes = new byte[0];
		public string error;

		public WWW (string url)
		{
			try {
#pragma warning disable SYSLIB0014
				// Downloads synchronously here, whereas Unity's WWW runs in the background until
				// it is yielded on.
				bytes = new System.Net.WebClient ().DownloadData (url);
#pragma warning restore SYSLIB0014
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public string text {
			get { return System.Text.Encoding.UTF8.GetString (bytes); }
		}

		public Texture2D texture {
			get {
				if (bytes.Length < 24 || !bytes.AsSpan (0, 8).SequenceEqual (png))
					return null;
				return new Texture2D (BinaryPrimitives.ReadInt32BigEndian (bytes.AsSpan (16)), BinaryPrimitives.ReadInt32BigEndian (bytes.AsSpan (20)));
			}
		}
	}

	public record Texture2D (int width, int height);

	public record struct Rect (float x, float y, float width, float height);

	public record struct Vector2 (float x, float y);

	public class Sprite
	{
		public Rect rect;

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { rect = rect };
		}
	}
}

namespace UnityEngine.UI
{
	public class Image
	{
		public Sprite sprite;
	}

	public class Text
	{
		public string text;
		public bool enabled = true;
	}
}
