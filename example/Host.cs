// Plays Unity's part: builds the scenes from the scripts, runs the frames, takes the player's actions and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Host {

	/// <summary>
	/// Prefab removes each from Engine.scene, so these originals get no frame messages and are
	/// neither found nor printed; only their Instantiate copies join the scene.
	/// </summary>
	static GameObject circle = Prefab("Circle"), blood = Prefab("Blood"), steam = Prefab("Steam");
	static GameObject[] buttons = { };
	/// <summary>
	/// Whose public methods click calls: the MenuController, or the GameController in a fight.
	/// </summary>
	static MonoBehaviour target;

	public static void Main()
	{
		Start();
		Console.WriteLine(Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Do(line));
	}

	public static void Start()
	{
		// Makes float.Parse and printed vectors use a dot for decimals on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Set before LoadLevel, which calls it to fill the emptied scene.
		Engine.build = Build;
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// An unknown action word returns the usage text, with no screen and no frame run.
	/// </summary>
	public static string Do(string line)
	{
		var w = line.Split(' ');
		switch (w[0])
		{
			case "click":
				// Calls a public instance method of that exact name with no arguments.
				target.GetType().GetMethod(w[1]).Invoke(target, null);
				break;
			case "axis":
				CrossPlatformInputManager.axes[w[1]] = float.Parse(w[2]);
				break;
			case "hit":
				GameObject a = Find(w[1]), b = Find(w[2]);
				Touch(a, b);
				Touch(b, a);
				break;
			case "ad":
				Advertisement.result = Enum.Parse<ShowResult>(w[1]);
				break;
			case "wait":
				// Frames are 0.02 s, so wait 0.5 runs 25 frames and wait 0.12 runs 6; at timeScale
				// 0 the frames still run but add no time.
				for (var n = Math.Round(float.Parse(w[1]) / .02f); n > 0; n--)
					Engine.Frame();
				break;
			default:
				return "actions: click <method> | axis <name> <value> | hit <path> <path> | ad <Finished|Skipped|Failed> | wait <seconds>";
		}
		return Screen();
	}

	/// <summary>
	/// The part before the first slash names an active object. The result is the first object in
	/// its tree, root first, whose name ends the path: Bot/Head gives the Bot's Head.
	/// </summary>
	static GameObject Find(string path) =>
		GameObject.Find(path.Split('/')[0]).transform.GetComponentsInChildren<Transform>().First(t => path.EndsWith(t.gameObject.name)).gameObject;

	static void Touch(GameObject g, GameObject other)
	{
		Vector3 a = g.transform.position, b = other.transform.position;
		// The contact is the midpoint, so glove (-60, 20) and head (100, 60) give (20, 40); it
		// carries the other object's collider.
		g.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other, contacts = Enumerable.Repeat(new ContactPoint2D { point = new((a.x + b.x) / 2, (a.y + b.y) / 2), collider = other.GetComponent<Collider2D>() }, 2).ToArray() });
	}

	/// <summary>
	/// For each active object in scene order: a Stickman's root name, HP and glove motion, any
	/// enabled text, the camera, and active buttons or effect copies.
	/// </summary>
	static string Screen()
	{
		var s = Application.levels[Application.loadedLevel] + " | time " + Time.timeScale;
		foreach (var g in Engine.scene.Where(g => g.activeSelf))
		{
			var m = g.GetComponent<Stickman>();
			var t = g.GetComponent<Text>();
			var c = g.GetComponent<Camera>();
			if (m != null)
				s += $" | {g.transform.root.gameObject.name} HP {m.HP}{(m.isDead ? " dead" : "")} glove {g.transform.position} v {g.GetComponent<Rigidbody2D>().velocity}";
			if (t != null && t.enabled)
				s += $" | \"{t.text}\"";
			if (c != null)
				s += $" | camera {g.transform.position} size {c.orthographicSize}";
			if (buttons.Contains(g) || g.name is "Circle" or "Blood" or "Steam")
				s += " | " + g.name;
		}
		return s;
	}

	static void Build(string scene)
	{
		var cam = new GameObject("Main Camera").AddComponent<Camera>();
		cam.transform.position = new(0, 0, -10);
		cam.orthographicSize = 200;
		if (scene == "Menu")
		{
			target = new GameObject("Menu").AddComponent<MenuController>();
			return;
		}
		var o = new GameObject("GameController");
		o.AddComponent<ShowAd>();
		var gc = o.AddComponent<GameController>();
		target = gc;
		gc.youWinText = Label("");
		gc.pauseText = Label("Pause");
		gc.youLoseText = Label("You Lose!");
		buttons = new[] { gc.ReplayButton = new("ReplayButton"), gc.MenuButton = new("MenuButton"), gc.PausePanel = new("PausePanel"), gc.BackButton = new("BackButton"), gc.PauseButton = new("PauseButton") };
		// All but the last, PauseButton, start hidden.
		foreach (var b in buttons.SkipLast(1))
			b.SetActive(false);
		new GameObject("Border").tag = "Border";
		// game1 adds a Bot at x 100; game2 adds a Player2 there, with a camera view tracking both
		// gloves, which Fighter returns.
		var player = Fighter("Player", "Player", StickManType.Player, -100);
		if (scene == "game1")
		{
			Fighter("Bot", "Bot", StickManType.Bot, 100);
			return;
		}
		var view = cam.gameObject.AddComponent<CameraView>();
		view.player1 = player;
		view.player2 = Fighter("Player2", "Bot", StickManType.Player2, 100);
	}

	static Text Label(string words)
	{
		var t = new GameObject(words).AddComponent<Text>();
		t.text = words;
		t.enabled = false;
		return t;
	}

	static GameObject Prefab(string name)
	{
		var g = new GameObject(name);
		Engine.scene.Remove(g);
		if (name == "Circle")
		{
			g.AddComponent<SpriteRenderer>();
			g.AddComponent<CircleHit>();
		}
		return g;
	}

	static Transform Fighter(string name, string tag, StickManType type, float x)
	{
		var root = Part(name, null, x, 0);
		root.tag = tag;
		root.AddComponent<AudioSource>();
		Part("Head", root, x, 60);
		// The head is the root's child 0 and the glove child 1, set 40 units toward the middle: x
		// -100 gives -60.
		var glove = Part("Glove", root, x - Math.Sign(x) * 40, 20);
		glove.tag = "Glove";
		glove.AddComponent<Glove>();
		var m = glove.AddComponent<Stickman>();
		m.StickMan = type;
		m.Punch = new() { name = "Punch" };
		return glove.transform;
	}

	static GameObject Part(string name, GameObject root, float x, float y)
	{
		var g = new GameObject(name);
		if (root != null)
			g.transform.parent = root.transform;
		g.transform.position = new(x, y);
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Collider2D>();
		g.AddComponent<HingeJoint2D>();
		var b = g.AddComponent<Bone>();
		b.circleImg = circle;
		b.BloodPrefab = blood;
		b.SteamPrefab = steam;
		return g;
	}
}
