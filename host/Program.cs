// The start: does Unity's part for the game, and no more. It sets the engine stand-in's data directory,
// creates the first scene's objects (Main, UIUpdate, PopupUpdate), runs frames at the game's frame rate
// until Application.Quit or the end of its input, and reads typed lines for screen and touch:
//   click PATH        a click on that object, delivered as NGUI's UICamera does; a scene object with a collider
//                     (a world map building or ground tile) is tapped where it shows on screen, as a finger does
//   type PATH TEXT    a UIInput's value, then submit
//   show              the active objects under the UI root with their label texts
// A PATH names objects from the first down, "a/b/c", as GameObject.Find does; "name#N" is the Nth active object of
// that name there (among its parent's children, or in the scene for the first part), counted from 1 as show lists
// them: "click LIST/UIGuildMemberInfoItem(Clone)#2", "click WorldBuilding(Clone)#3".
// Usage: Host [dataDirectory]   (or GAME_DATA_DIR; default ./gamedata)
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using UILogic;
using Object = UnityEngine.Object;

public static class Program
{
	static int Main(string[] args)
	{
		string dataDir = args.Length > 0 ? args[0] : (Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "gamedata");
		Engine.SetDataDirectory(dataDir);
		CreateFirstScene();

		BlockingCollection<string> lines = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null)
				lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();

		Stopwatch clock = Stopwatch.StartNew();
		while (!Engine.IsQuitting && !lines.IsCompleted)
		{
			float frame = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			Engine.Tick(frame);
			string command;
			if (lines.TryTake(out command))
				Run(command.Trim());
			int wait = (int)(frame * 1000) - (int)clock.ElapsedMilliseconds;
			if (wait > 0)
				Thread.Sleep(wait);
			clock.Restart();
		}
		Engine.Quit();
		return 0;
	}

	/// <summary>
	/// The first scene: Main, the update screens, and the UI root with Adjust (PopupUpdate.Init uses
	/// Adjust.Instance). The "game" level holds the UI root with UIRootScript, under which the UI
	/// managers build the screens, the AllAtlas holder (Global.SetSpriteGray uses AllAtlas.Instance), the
	/// SoundManager with its audio sources, the SaveEmbattle holder (the attack screen keeps formations through SaveEmbattle.Instance), and the
	/// FollowTargetUIRoot under the UI root (the scene cameras scale the UI that follows world objects).
	/// </summary>
	public static void CreateFirstScene()
	{
		Engine.LevelLoaded += OnLevelLoaded;
		Object.Instantiate(Resources.Load("Adjust")).name = "UI Root";
		Object.Instantiate(Resources.Load("UIUpdate")).name = "UIUpdate";
		Object.Instantiate(Resources.Load("PopupUpdate")).name = "PopupUpdate";
		new GameObject("Main").AddComponent<global::Main>();
	}

	static void OnLevelLoaded(string level)
	{
		if (level != "game")
			return;
		GameObject root = (GameObject)Object.Instantiate(Resources.Load("Adjust"));
		root.name = "UI Root";
		root.AddComponent<UIRootScript>().RootGO = root;
		UIManager.Instance.transform.parent = root.transform;
		PopupManager.Instance.transform.parent = root.transform;
		Object.Instantiate(Resources.Load("AllAtlas"));
		Object.Instantiate(Resources.Load("SoundManager"));
		new GameObject("SaveEmbattle").AddComponent<SaveEmbattle>();
		((GameObject)Object.Instantiate(Resources.Load("FollowTargetUIRoot"))).transform.parent = root.transform;
	}

	public static void Run(string command)
	{
		// Paths hold spaces ("UI Root/..."): the path is the longest rest of the line that names an object.
		string[] parts = command.Split(new[] { ' ' }, 2);
		GameObject target = null;
		for (int end = parts.Length > 1 ? parts[1].Length : -1; end > 0 && target == null; end = parts[1].LastIndexOf(' ', end - 1))
		{
			target = Find(parts[1].Substring(0, end));
			if (target != null)
				parts = new[] { parts[0], parts[1].Substring(0, end), end < parts[1].Length ? parts[1].Substring(end + 1) : string.Empty };
		}
		switch (parts[0])
		{
			case "click":
				if (target == null) { Console.WriteLine("no object " + command); return; }
				if (!IsUIRoot(target.transform.root) && target.GetComponentsInChildren<Collider>().Length > 0)
					Tap(target, command);
				else
					UICamera.Click(target);
				break;
			case "type":
				UIInput input = target != null ? target.GetComponent<UIInput>() : null;
				if (input == null) { Console.WriteLine("no input " + command); return; }
				input.value = parts.Length > 2 ? parts[2] : string.Empty;
				input.Submit();
				break;
			case "show":
				foreach (Object o in Object.FindObjectsOfType(typeof(Transform)))
				{
					Transform t = (Transform)o;
					if (t.parent == null && t.gameObject.activeInHierarchy && IsUIRoot(t))
						Show(t, Named(t));
				}
				break;
			case "":
				break;
			default:
				Console.WriteLine("commands: click PATH | type PATH TEXT | show   (PATH a/b/c; name#N: the Nth of that name there, as show lists it)");
				break;
		}
	}

	static bool IsUIRoot(Transform t)
	{
		return t.name == "UI Root" || t.GetComponents<UIUpdate>().Length > 0 || t.GetComponents<PopupUpdate>().Length > 0;
	}

	/// <summary>
	/// A finger's tap where the object shows on the screen: EasyTouch raises it, and the scene's gesture listener
	/// raycasts from the main camera through that point. An object off the screen can't be tapped.
	/// </summary>
	static void Tap(GameObject target, string command)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
		if (p.z <= 0f || p.x < 0f || p.x > Screen.width || p.y < 0f || p.y > Screen.height)
		{
			Console.WriteLine("off screen " + command);
			return;
		}
		EasyTouch.Tap(new Vector2(p.x, p.y));
	}

	/// <summary>The active object at the path; "name#N" is the Nth active object of that name at its place.</summary>
	public static GameObject Find(string path)
	{
		if (path.IndexOf('#') < 0)
			return GameObject.Find(path);
		string[] parts = path.Split('/');
		string name;
		int index = Index(parts[0], out name);
		int seen = 0;
		foreach (Object o in Object.FindObjectsOfType(typeof(Transform)))
		{
			Transform t = (Transform)o;
			if (t.name != name || (index > 0 && ++seen != index))
				continue;
			for (int i = 1; i < parts.Length && t != null; i++)
				t = Child(t, parts[i]);
			if (t != null)
				return t.gameObject;
			if (index > 0)
				return null;
		}
		return null;
	}

	/// <summary>N of "name#N", or 0 for a plain name.</summary>
	static int Index(string part, out string name)
	{
		int hash = part.LastIndexOf('#');
		int n;
		if (hash > 0 && int.TryParse(part.Substring(hash + 1), out n) && n > 0)
		{
			name = part.Substring(0, hash);
			return n;
		}
		name = part;
		return 0;
	}

	static Transform Child(Transform parent, string part)
	{
		string name;
		int index = Math.Max(Index(part, out name), 1);
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name && child.gameObject.activeSelf && --index == 0)
				return child;
		}
		return null;
	}

	/// <summary>The object's name as a path names it: "name#N" when it is the Nth active object of that name there.</summary>
	public static string Named(Transform t)
	{
		int n = 0;
		if (t.parent == null)
		{
			foreach (Object o in Object.FindObjectsOfType(typeof(Transform)))
			{
				if (o.name == t.name)
					n++;
				if (o == t)
					break;
			}
		}
		else
		{
			for (int i = 0; i < t.parent.childCount; i++)
			{
				Transform child = t.parent.GetChild(i);
				if (child.name == t.name && child.gameObject.activeSelf)
					n++;
				if (child == t)
					break;
			}
		}
		return n > 1 ? t.name + "#" + n : t.name;
	}

	/// <summary>Prints an object and its active children; a screen whose panel is hidden is left out.</summary>
	static void Show(Transform t, string path)
	{
		foreach (UIBase ui in t.GetComponents<UIBase>())
			if (ui.mPanel != null && !ui.mPanel.gameObject.activeSelf)
				return;
		foreach (PopupBase popup in t.GetComponents<PopupBase>())
			if (popup.mPanel != null && !popup.mPanel.gameObject.activeSelf)
				return;
		UILabel[] labels = t.GetComponents<UILabel>();
		Console.WriteLine(labels.Length > 0 ? path + " \"" + labels[0].text + "\"" : path);
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (child.gameObject.activeSelf)
				Show(child, path + "/" + Named(child));
		}
	}
}
