// The host: the example that starts the game. A Unity game has no main of its own, so this does
// the engine's part and no more: it loads scenes (built in code, Scenes.cs), runs frames, and takes
// one command a line from standard input. `dotnet run --project host [SCENE]` starts it at Menu or SCENE.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>The game time one frame takes.</summary>
	public const float FrameTime = 0.02f;

	public static void Main (string[] args)
	{
		Start(args.Length > 0 ? args[0] : "Menu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try { Execute(line); }
			catch (Exception e) { Console.WriteLine("cannot do \"" + line + "\": " + e.Message); }
		}
	}

	/// <summary>Starts the game afresh at the named scene and runs its first frame.</summary>
	public static void Start (string scene)
	{
		Engine.Reset();
		Engine.build = Scenes.Build;
		Engine.Load(scene);
		Frame();
	}

	/// <summary>Carries out one command and runs a frame after it (wait runs as many as its time takes).</summary>
	public static void Execute (string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "show":
				Show();
				return;
			case "wait":
				for (int n = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameTime); n > 0 && !Engine.quit; n--) Frame();
				return;
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
				break;
			case "slider":
				UISlider slider = Named(arg).GetComponent<UISlider>();
				slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
				slider.onChange();
				break;
			case "click":
				Named(arg).SendMessage("OnClick");
				break;
			case "shoot":
				Shoot();
				break;
			default:
				// A button press: the named button fires, and the handler goes to every object that has it.
				UIButton.current = arg == null ? null : Engine.Asset(new GameObject(arg)).AddComponent<UIButton>();
				bool handled = false;
				foreach (GameObject o in Engine.scene.Where(o => o.activeInHierarchy).ToList())
					foreach (Component c in o.components.ToList()) handled |= Engine.Call(c, words[0]);
				if (!handled) Console.WriteLine("no object has " + words[0]);
				break;
		}
		Frame();
	}

	/// <summary>An object of the scene by name, an active one first.</summary>
	static GameObject Named (string name)
	{
		GameObject go = Engine.scene.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
		if (go == null) throw new ArgumentException("no object named " + name);
		return go;
	}

	/// <summary>One frame; then an enemy whose mesh plays Fire_squat gets that clip's fireAtPlayer event.</summary>
	static void Frame ()
	{
		Engine.Frame(FrameTime);
		foreach (EnemyController e in Engine.scene.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<EnemyController>()).Where(e => e != null).ToList())
			if (e.enemyMesh.GetComponent<Animation>().IsPlaying("Fire_squat")) Engine.Call(e, "fireAtPlayer");
	}

	/// <summary>The player's weapon (UFPS, not rebuilt): one shot at the nearest live enemy.</summary>
	static void Shoot ()
	{
		Vector3 player = GameObject.Find("PlayerController").transform.position;
		GameObject enemy = Engine.scene.Where(o => o.GetComponent<EnemyController>() != null)
			.OrderBy(o => Vector3.Distance(o.transform.position, player)).FirstOrDefault();
		if (enemy == null)
		{
			Console.WriteLine("no enemy to shoot");
			return;
		}
		Console.WriteLine("hit " + enemy.name);
		enemy.SendMessage("Damage", 1f);
	}

	/// <summary>The scene's name, then each active object, indented under its parent, with what it shows.</summary>
	static void Show ()
	{
		Console.WriteLine("scene " + Engine.sceneName);
		foreach (GameObject o in Engine.scene.Where(o => o.transform.parent == null && o.activeSelf)) Show(o, "");
	}

	static void Show (GameObject o, string indent)
	{
		string line = indent + o.name + string.Concat(o.components.Select(Describe));
		if (o.transform.localPosition.magnitude > 0f) line += " at " + o.transform.localPosition;
		Console.WriteLine(line);
		foreach (Transform t in o.transform.children.Where(t => t.gameObject.activeSelf)) Show(t.gameObject, indent + "  ");
	}

	static string Describe (Component c)
	{
		switch (c)
		{
			case UILabel label: return " \"" + label.text + "\"";
			case UISprite sprite: return " width " + sprite.width;
			case UISlider slider: return " value " + Number(slider.value);
			case AudioSource s:
				return " [" + (s.clip ? s.clip.name : "no clip") + (s.isPlaying ? " playing" : " stopped") + (s.loop ? " loop" : "")
					+ (s.mute ? " muted" : "") + " volume " + Number(s.volume) + (s.oneShot ? ", one shot " + s.oneShot.name : "") + "]";
			default: return "";
		}
	}

	static string Number (float v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }
}
