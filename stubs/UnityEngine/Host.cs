// The host's hook. Unity's player loop is not here: the program that plays the host's part registers the build
// order and how each scene is built, and calls Step once a frame. Time, scenes, coroutines and logging follow.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static List<string> scenes = new List<string>();
		internal static string activeScene, pendingScene;
		internal static double time;
		static Action<string> build;
		static bool loading;

		public static void Register(Action<string> buildScene, params string[] buildOrder)
		{
			build = buildScene;
			scenes = buildOrder.ToList();
		}

		// Takes an object out of the scene, as a prefab asset: Find calls never return it.
		public static GameObject Asset(GameObject gameObject)
		{
			objects.Remove(gameObject);
			return gameObject;
		}

		// Advances time by delta, runs Start, the input, Update and the coroutines, then a pending scene load.
		public static void Step(float delta, Action input = null)
		{
			Time.deltaTime = delta * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Active().OfType<MonoBehaviour>().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			input?.Invoke();
			foreach (MonoBehaviour behaviour in Active().OfType<MonoBehaviour>().Where(b => b.started))
				Send(behaviour, "Update");
			foreach (var coroutine in coroutines.ToList())
			{
				object wait = coroutine.routine.Current;
				bool waiting = wait is WaitForSeconds seconds && time < seconds.until || wait is WWW www && !www.isDone;
				if (!coroutine.owner.gameObject.activeInHierarchy || !objects.Contains(coroutine.owner.gameObject))
					coroutines.Remove(coroutine);
				else if (!waiting && !coroutine.routine.MoveNext())
					coroutines.Remove(coroutine);
			}
			if (pendingScene != null)
				Load(pendingScene);
		}

		// Destroys what DontDestroyOnLoad did not keep, builds the scene, then wakes its objects.
		public static void Load(string scene)
		{
			pendingScene = null;
			objects.RemoveAll(gameObject => !Root(gameObject).kept);
			int first = objects.Count;
			activeScene = scene;
			loading = true;
			build(scene);
			loading = false;
			foreach (GameObject root in objects.Skip(first).Where(gameObject => gameObject.transform.parent == null).ToList())
				root.Wake();
		}

		// Clears every object, kept ones too, and the clock: a fresh start for each test.
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			pendingScene = null;
			time = 0;
			Time.timeScale = 1f;
		}

		static GameObject Root(GameObject gameObject)
		{
			return gameObject.transform.parent == null ? gameObject : Root(gameObject.transform.parent.gameObject);
		}

		internal static List<Component> Active()
		{
			return objects.Where(gameObject => gameObject.activeInHierarchy).SelectMany(gameObject => gameObject.components).ToList();
		}

		internal static bool Live(GameObject gameObject)
		{
			return !loading && objects.Contains(gameObject) && gameObject.activeInHierarchy;
		}

		internal static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
			Send(behaviour, "OnEnable");
		}

		// Calls a message that Unity sends by name, where the script has it.
		internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public class WaitForSeconds
	{
		internal double until;

		// Scaled time, as Time.deltaTime is.
		public WaitForSeconds(float seconds)
		{
			until = Host.time + seconds;
		}
	}

	public class AsyncOperation
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static event Action quitting;

		public static void Quit()
		{
			quitting?.Invoke();
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	// A load takes effect at the end of the frame, in Host.Step.
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.pendingScene = sceneName;
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Host.pendingScene = Host.scenes[sceneBuildIndex];
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = Host.activeScene, buildIndex = Host.scenes.IndexOf(Host.activeScene) };
		}
	}
}
