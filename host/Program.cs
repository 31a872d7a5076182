// The start: does Unity's part for the game, and no more. It sets the engine stand-in's data directory,
// creates the first scene's objects (Main, UIUpdate, PopupUpdate), runs frames at the game's frame rate
// until Application.Quit or the end of its input, and reads typed lines for screen and touch:
//   click PATH        a click on that object, delivered as NGUI's UICamera does
//   type PATH TEXT    a UIInput's value, then submit
//   show              the active objects under the UI root with their label texts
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
			target = GameObject.Find(parts[1].Substring(0, end));
			if (target != null)
				parts = new[] { parts[0], parts[1].Substring(0, end), end < parts[1].Length ? parts[1].Substring(end + 1) : string.Empty };
		}
		switch (parts[0])
		{
			case "click":
				if (target == null) { Console.WriteLine("no object " + command); return; }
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
					if (t.parent == null && t.gameObject.activeInHierarchy && (t.name == "UI Root" || t.GetComponents<UIUpdate>().Length > 0 || t.GetComponents<PopupUpdate>().Length > 0))
						Show(t, t.name);
				}
				break;
			case "":
				break;
			default:
				Console.WriteLine("commands: click PATH | type PATH TEXT | show");
				break;
		}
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
				Show(child, path + "/" + child.name);
		}
	}
}
