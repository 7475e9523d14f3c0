// Stand-in for Unity's runtime services that the scripts call: the log, PlayerPrefs (kept in
// memory), Application.OpenURL (printed), WWW (a real HTTP GET) and the plain asset types.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("ERROR: " + message);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return ints.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			Console.WriteLine ("Open URL: " + url);
		}
	}

	/// <summary>Fetches the URL at once; error is set when the request fails.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };

		public string text = string.Empty;
		public string error;

		public WWW (string url)
		{
			try {
				HttpResponseMessage response = client.GetAsync (url).Result;
				text = response.Content.ReadAsStringAsync ().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds)
		{
		}
	}

	public class Texture2D : Object
	{
	}

	public class Material : Object
	{
	}

	public struct Vector3
	{
	}
}
