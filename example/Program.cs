// Plays the host's part that Unity plays on a phone, and no more: registers the build order, builds each scene's
// objects in code (no art, no scene files), runs frames and delivers the commands typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Load("Splash");
		PrintScreen();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			PrintScreen();
		}
	}

	// Loads a scene as the game starts on it, and runs its first frame.
	public static void Load(string scene)
	{
		Host.Register(Build, "Splash", "Main_Menu", "Level_Selection", "Player_Selection", "Game_Play");
		Host.Load(scene);
		Host.Step(0);
	}

	// wait <seconds>, hit <tag>, <Script>.<method> [number] or <Script>.<field> <number>.
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "wait")
		{
			for (int frame = (int)Math.Round((double)Number(words, typeof(double)) * 30); frame > 0; frame--)
				Host.Step(1 / 30f);
			// A frame of no time, so that a scene loaded by the last one has run its Start.
			Host.Step(0);
			return;
		}
		if (words[0] == "hit")
		{
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			GameObject trigger = GameObject.FindGameObjectWithTag(words[1]);
			if (player == null || trigger == null)
				Console.WriteLine("no player, or no active trigger tagged " + words[1]);
			else
				Frame(() => player.SendMessage("OnTriggerEnter", trigger.GetComponent<Collider>()));
			return;
		}
		string[] names = words[0].Split('.');
		Type script = typeof(Constant).Assembly.GetType(names[0]);
		MemberInfo member = names.Length == 2 ? script?.GetMember(names[1]).FirstOrDefault(m => m is MethodInfo || m is FieldInfo) : null;
		if (member == null)
		{
			Console.WriteLine("unknown script or member: " + words[0]);
			return;
		}
		MethodInfo method = member as MethodInfo;
		bool isStatic = method != null && method.IsStatic;
		object target = isStatic ? null : Object.FindObjectOfType(script);
		if (!isStatic && target == null)
		{
			Console.WriteLine("no " + names[0] + " in this scene");
			return;
		}
		Frame(() =>
		{
			if (method == null)
			{
				FieldInfo field = (FieldInfo)member;
				field.SetValue(target, Number(words, field.FieldType));
				return;
			}
			object[] args = method.GetParameters().Select(parameter => Number(words, parameter.ParameterType)).ToArray();
			object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (method.ReturnType != typeof(void))
				Console.WriteLine(words[0] + " = " + result);
		});
	}

	static object Number(string[] words, Type type)
	{
		if (words.Length < 2)
			throw new ArgumentException(words[0] + " needs a number");
		return Convert.ChangeType(double.Parse(words[1], CultureInfo.InvariantCulture), type);
	}

	// A click or a trigger is delivered within a frame; the next frame runs the Start of a scene that it loaded.
	static void Frame(Action input)
	{
		Host.Step(0, input);
		Host.Step(0);
	}

	public static void PrintScreen()
	{
		GameObject[] shown = Object.FindObjectsOfType<Transform>().Select(transform => transform.gameObject).ToArray();
		Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] open panels: " + Names(shown.Where(g => g.name.EndsWith("Panel")))
			+ "; shown: " + Names(shown.Where(g => g.name.StartsWith("Level ") || g.name.StartsWith("Player "))));
		foreach (Text text in Object.FindObjectsOfType<Text>())
			Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
		Console.WriteLine("  buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name + (b.interactable ? " on" : " off"))));
		GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
		if (camera != null)
			Console.WriteLine("  camera at " + camera.transform.position);
	}

	static string Names(System.Collections.Generic.IEnumerable<GameObject> objects)
	{
		return string.Join(", ", objects.Select(gameObject => gameObject.name));
	}

	static void Build(string scene)
	{
		switch (scene)
		{
			case "Splash":
				Make<SplashController>();
				Make<SoundController>();
				break;
			case "Main_Menu":
				Make<MainMenuController>();
				orbit orbit = Camera().AddComponent<orbit>();
				orbit.target = At("CameraTarget", new Vector3(0, 0, 0)).transform;
				orbit.speedMod = 1;
				crosspromobanner banner = Make<crosspromobanner>();
				Child("Image", banner.transform, true);
				AddButton("CloseButton", banner, true);
				Make<crosspromo>().gameObject.AddComponent<Button>();
				break;
			case "Level_Selection":
				LevelSelectionController levels = Make<LevelSelectionController>();
				levels.levelButtons = Enumerable.Range(0, 10).Select(i => AddButton("LevelButton " + i, levels, false)).ToArray();
				break;
			case "Player_Selection":
				PlayerSelectionController players = Make<PlayerSelectionController>();
				players.playersList = Enumerable.Range(0, 3).Select(i => Child("Player " + i, players.playerModels.transform, i == 0)).ToArray();
				players.lockButtons = Enumerable.Range(1, 2).Select(i => AddButton("LockButton " + i, players, true).gameObject).ToArray();
				break;
			case "Game_Play":
				GamePlayController game = Make<GamePlayController>();
				game.playersList = Enumerable.Range(0, 3).Select(Player).ToArray();
				game.levelsList = Enumerable.Range(0, 21).Select(Level).ToArray();
				game.playerPositions = Enumerable.Range(0, 21).Select(i => At("Start " + i, new Vector3(100 * i, 0, 0))).ToArray();
				game.levelsTimerList = Enumerable.Repeat(120f, 21).ToArray();
				game.levelCompleteReward = Enumerable.Range(1, 21).Select(i => 500 * i).ToArray();
				Camera().AddComponent<CameraShake>();
				break;
		}
	}

	// A root object holding the script, each of the script's empty public object fields set to a child named after
	// the field: panels closed.
	static T Make<T>() where T : MonoBehaviour
	{
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Child(field.Name, script.transform, !field.Name.EndsWith("Panel")));
			else if (field.FieldType.IsSubclassOf(typeof(Behaviour)))
				field.SetValue(script, Child(field.Name, script.transform, true).AddComponent(field.FieldType));
		}
		return script;
	}

	static GameObject Child(string name, Transform parent, bool active)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent);
		child.SetActive(active);
		return child;
	}

	static Button AddButton(string name, Component parent, bool interactable)
	{
		Button button = Child(name, parent.transform, true).AddComponent<Button>();
		button.interactable = interactable;
		return button;
	}

	static GameObject At(string name, Vector3 position)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position = position;
		return gameObject;
	}

	static GameObject Camera()
	{
		GameObject camera = At("Main Camera", new Vector3(0, 5, -10));
		camera.tag = "MainCamera";
		return camera;
	}

	// A prefab: an asset that Instantiate copies into the scene.
	static GameObject Player(int number)
	{
		GameObject player = Host.Asset(new GameObject("Player " + number));
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		player.AddComponent<PlayerCollisionDetection>();
		return player;
	}

	// Inactive until the game play starts it, holding one trigger of each tag.
	static GameObject Level(int number)
	{
		GameObject level = Child("Level " + number, null, false);
		foreach (string tag in new[] { "CheckPoint", "LevelComplete", "stuntfail" })
		{
			GameObject trigger = Child(tag, level.transform, true);
			trigger.tag = tag;
			trigger.AddComponent<Collider>();
		}
		return level;
	}
}
