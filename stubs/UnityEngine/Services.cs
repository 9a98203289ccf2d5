// Stand-in for the Unity engine's saved preferences, web requests, JSON, Android bridge and UI: only the members called.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	// Kept in the file that the setting PLAYERPREFS_FILE names (PlayerPrefs.txt in the working folder by default),
	// written on each change, so progress survives a restart.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string Path
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(Path) ? File.ReadAllLines(Path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			File.WriteAllLines(Path, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	// A real HTTP GET. The setting WWW_BASE_URL, where set, replaces the scheme and host of each address.
	public class WWW : IDisposable
	{
		static HttpClient client = new HttpClient(new SocketsHttpHandler { ConnectTimeout = TimeSpan.FromSeconds(3) }) { Timeout = TimeSpan.FromSeconds(10) };
		CancellationTokenSource cancel = new CancellationTokenSource();
		Task<string> request;

		public WWW(string url)
		{
			Uri address = new Uri(url);
			string baseUrl = Environment.GetEnvironmentVariable("WWW_BASE_URL");
			if (!string.IsNullOrEmpty(baseUrl))
				address = new Uri(new Uri(baseUrl), address.PathAndQuery);
			request = client.GetStringAsync(address, cancel.Token);
		}

		// Stops the request if it still runs and releases what it holds.
		public void Dispose()
		{
			cancel.Cancel();
			cancel.Dispose();
		}

		public bool isDone
		{
			get { return request.IsCompleted; }
		}

		public string text
		{
			get { return request.IsCompletedSuccessfully ? request.Result : ""; }
		}

		public string error
		{
			get { return request.IsFaulted ? request.Exception.InnerException.Message : null; }
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			return string.IsNullOrEmpty(json) ? default(T) : JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
		}
	}

	// The Android player and the cross-promotion bridge are not here: a call prints the class, method and arguments.
	public class AndroidJavaObject
	{
		string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public override string ToString()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
