// The engine's part for the scripts in src/, in place of Unity and its scene files: builds the menu,
// game and shop scenes in code, runs frames of 0.02 s and passes typed taps and keys, one command a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One session: the current scene, which objects have had Start, and the clips of this scene's
/// animators.
/// </summary>
public class Host
{
	/// <summary>What a tap on a name calls: on which object, the down and then the up handler.</summary>
	static readonly Dictionary<string, string[]> Taps = new Dictionary<string, string[]>
	{
		["Buy"] = new[] { "ShopManager", "ButtonBuyDown", "ButtonBuyUp" },
		["BuyReal"] = new[] { "ShopManager", "ButtonBuyRealDown", "ButtonBuyRealUp" },
		["FULLSCREENTOUCH"] = new[] { "GameManager", "SetOnclickToCube" },
		["Pause"] = new[] { "Pause", "pausePush", "pousePushOff" },
		["Resume"] = new[] { "Resume", "playPush", "playPushOff" },
		["Left"] = new[] { "Left", "buttonPush", "buttonPushOff" },
		["Right"] = new[] { "Right", "buttonPush", "buttonPushOff" },
		["Music"] = new[] { "Music", "ChangeMusicState" },
		["Sound"] = new[] { "Sound", "ChangeSoundState" },
	};

	/// <summary>
	/// Names whose own object takes buttonDown and then buttonUp when tapped.
	/// </summary>
	static readonly string[] Buttons = { "Play", "Settings", "Shop", "Vote", "Achievements", "Leaderboard", "Video150", "X2", "Repeat", "Exit", "Yes", "No" };

	/// <summary>
	/// Add returns false after the first time, so each object gets Start once.
	/// </summary>
	readonly HashSet<GameObject> started = new HashSet<GameObject>();
	/// <summary>The animation clips: what each animator does when a bool that was set comes due.</summary>
	readonly Dictionary<Animator, Action<string, bool>> clips = new Dictionary<Animator, Action<string, bool>>();
	string scene;

	public Host()
	{
		Engine.Reset();
		Load("menu");
		// The menu's first frame runs here, so its Start has run before the first command is read.
		Frame();
	}

	public static void Main()
	{
		var host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				// A command that throws is printed and the session goes on with the next line.
				host.Command(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("exception: " + e);
			}
		}
	}

	/// <summary>Runs one typed command, then one frame (wait N: N frames in all).</summary>
	public void Command(string line)
	{
		// Extra spaces are dropped; an empty line leaves verb empty and ends as an unknown
		// command.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		string arg = words.Length > 1 ? words[1] : "";
		int frames = 1;
		// Every tap reaches the frames below, even one reported as missing.
		if (verb == "tap" && !Tap(arg))
			Console.WriteLine("no " + arg + " to tap here");
		else if (verb == "key" && arg == "escape")
			Input.Pressed = KeyCode.Escape;
		else if (verb == "show")
			Show();
		else if (verb != "tap" && !(verb == "wait" && int.TryParse(arg, out frames)))
		{
			Console.WriteLine("unknown command: " + line);
			return;
		}
		for (int i = 0; i < frames; i++)
			Frame();
	}

	bool Tap(string name)
	{
		string[] handlers = Taps.TryGetValue(name, out var h) ? h : Buttons.Contains(name) ? new[] { name, "buttonDown", "buttonUp" } : null;
		// The tapped name must be in the scene, but the handlers go to handlers[0], which may be
		// another object: Buy goes to ShopManager.
		GameObject target = handlers == null || GameObject.Find(name) == null ? null : GameObject.Find(handlers[0]);
		if (target == null)
			return false;
		var toggle = target.GetComponent<Toggle>();
		// The toggle flips before the handlers run, so they read its new state.
		if (toggle != null)
			toggle.isOn = !toggle.isOn;
		foreach (string handler in handlers.Skip(1))
			target.SendMessage(handler);
		return true;
	}

	void Frame()
	{
		// Work put off with Engine.Later, such as a store answer, runs first in the next frame.
		Engine.RunLater();
		// Bools set before this frame are taken and cleared now; their clips play after this
		// frame's Update, while bools set during this frame wait for the next.
		var due = Engine.Objects.Select(o => o.GetComponent<Animator>()).Where(a => a != null && a.sets.Count > 0)
			.Select(a => (animator: a, sets: a.sets.ToArray())).ToList();
		due.ForEach(d => d.animator.sets.Clear());
		// Objects made by a Start get their own Start too, before any FixedUpdate.
		for (var fresh = Fresh(); fresh.Length > 0; fresh = Fresh())
			Each("Start", fresh);
		// At timeScale 0 FixedUpdate and physics stop, but Update still runs.
		if (Time.timeScale > 0f)
		{
			// A copy, since scripts add and destroy objects while it is walked.
			Each("FixedUpdate", Engine.Objects.ToArray());
			Engine.PhysicsStep();
		}
		Each("Update", Engine.Objects.ToArray());
		foreach (var (animator, sets) in due)
			foreach (var (name, value) in sets)
				if (clips.TryGetValue(animator, out var clip))
					clip(name, value);
		Input.Pressed = KeyCode.None;
		if (Engine.SceneToLoad != null)
		{
			// The new scene's first frame runs at once, so that it shows as it opens.
			Load(Engine.SceneToLoad);
			Frame();
		}
	}

	GameObject[] Fresh()
	{
		return Engine.Objects.Where(o => started.Add(o)).ToArray();
	}

	static void Each(string message, GameObject[] objects)
	{
		foreach (var o in objects)
			if (Engine.Objects.Contains(o))
				o.SendMessage(message);
	}

	void Load(string name)
	{
		Engine.SceneToLoad = null;
		Engine.Unload();
		// Clips belong to the old scene's animators.
		clips.Clear();
		// Objects that outlive Unload stay at the front; only those after them get Awake.
		int kept = Engine.Objects.Count;
		if (name == "menu")
			Menu();
		else if (name == "game")
			Game();
		else if (name == "shop")
			Shop();
		else
			Console.WriteLine("no scene " + name);
		// An unknown name still becomes the current scene, with no objects of its own.
		scene = name;
		Console.WriteLine("scene " + name);
		// Awake comes after the whole scene is built, so every field set by Add already points at
		// its object.
		Each("Awake", Engine.Objects.Skip(kept).ToArray());
	}

	void Show()
	{
		Console.WriteLine("scene " + scene);
		foreach (var o in Engine.Objects)
		{
			string line = o.name + " " + o.transform.position;
			var text = o.GetComponent<Text>();
			if (text != null && text.enabled)
				line += " \"" + text.text + "\"";
			var toggle = o.GetComponent<Toggle>();
			if (toggle != null)
				line += toggle.isOn ? " on" : " off";
			var animator = o.GetComponent<Animator>();
			if (animator != null)
				line += string.Concat(animator.bools.Where(b => b.Value).Select(b => " " + b.Key));
			Console.WriteLine(line);
		}
		Console.WriteLine("prefs" + string.Concat(PlayerPrefs.Values.Select(p => " " + p.Key + "=" + p.Value)));
	}

	// The scenes, as Unity's inspector would set them up.

	void Menu()
	{
		Add<GoogleP>(Obj("GoogleP"), "mAdmobAppId", "ca-app-pub-0000000000000000~0000000000",
			"mAdmobBannerId", "ca-app-pub-0000000000000000/0000000000");
		var coins = Add<Text>(Obj("Coins"));
		Add<MenuManger>(Obj("MenuManger"), "mCoinsText", coins);
		Button<GORepeatButton>("Play");
		var panel = Obj("SettingsPanel");
		Add<Animator>(panel);
		Button<ButtonSettings>("Settings", "mSettindsBg", panel);
		var music = Obj("Music");
		Add<Toggle>(music);
		Add<AudioSource>(music, "clip", Clip("music"));
		Add<toggleMusic>(music);
		Add<Toggle>(Button<toggleSound>("Sound").gameObject, "isOn", true);
		Button<ButtonShop>("Shop");
		Button<ButtonVote>("Vote");
		Button<ButtonAchivements>("Achievements");
		Button<ButtonLeaderboard>("Leaderboard");
		Button<menuVideo150>("Video150", "mTextTotalCoins", coins);
	}

	void Game()
	{
		Add<camera1>(Obj("Camera", 0f, 13f, -10f));
		string[] pieces = { "bun", "cutlet", "cheese", "tomato", "pepper", "onion", "mushroom", "egg", "ketchup", "bacon", "pickles", "salad" };
		// Not made with Obj, so it stays out of Engine.Objects, like a Piece.
		var freeze = new GameObject("freeze");
		Add<Rigidbody>(freeze, "useGravity", false);
		Add<Collider>(freeze);
		Add<freezecube>(freeze);
		// Starts off-screen at y 2000; the game over brings it to y 0.
		var screen = Obj("GameOverScreen", 0f, 2000f, 0f);
		var earned = Add<Text>(Obj("GameOverCoins"));
		var manager = Obj("GameManager");
		Add<AudioSource>(manager);
		Add<GameManager>(manager, "mAwesomeShot", Shot("Awesome"), "mPerfectShot", Shot("Perfect"), "mNiceShot", Shot("Nice"),
			"mParticle", Add<ParticleSystem>(Obj("Particle")), "mSoundWind", Clip("wind"), "mSoundGameOver", Clip("gameover"),
			"mFreezeCube", freeze, "mGameOverScreen", screen, "mCube", pieces.Select(Piece).ToArray(),
			"mScoreText", Add<Text>(Obj("Score")), "mCoinsText", Add<Text>(Obj("Coins")),
			"mRecordText", Add<Text>(Obj("Record")), "mGOCoinsText", earned);
		var stackBase = Obj("Base");
		stackBase.tag = "fall";
		Add<Rigidbody>(stackBase, "useGravity", false, "isKinematic", true);
		Add<Collider>(stackBase);
		var ground = Obj("Ground", 0f, -5f, 0f);
		ground.tag = "ground";
		Add<Collider>(ground);
		var touch = Obj("FULLSCREENTOUCH");
		Add<ice>(touch);
		Add<AudioSource>(touch, "clip", Clip("splash"));
		clips[Add<Animator>(touch)] = (name, value) =>
		{
			if (value)
			{
				touch.SendMessage("playsound");
				touch.SendMessage("returnToIdolState");
			}
		};
		Add<Text>(Obj("gameovertext"), "enabled", false, "text", "game over");
		var pauseBg = Obj("PauseBg");
		Add<pausebg>(pauseBg);
		clips[Add<Animator>(pauseBg)] = (name, value) => pauseBg.SendMessage(value ? "setOnPause" : "setOffPause");
		Button<pause>("Pause", "mPauseBg", pauseBg);
		Button<pauseplay>("Resume", "mPauseBg", pauseBg);
		Button<GOx2Button>("X2", "mTextEarnedCoins", earned);
		Button<GORepeatButton>("Repeat");
		Button<GOExitButton>("Exit");
	}

	Image Shot(string name)
	{
		var shot = Obj(name);
		Add<shotimagehide>(shot);
		clips[Add<Animator>(shot)] = (_, value) =>
		{
			if (value)
			{
				// The tests read this line as the shot's grade.
				Console.WriteLine(name + "!");
				shot.SendMessage("hideAnim");
			}
		};
		return Add<Image>(shot);
	}

	/// <summary>A piece prefab: not in the scene until GameManager instantiates it.</summary>
	static GameObject Piece(string name)
	{
		var piece = new GameObject(name) { tag = "burger" };
		Add<Rigidbody>(piece, "useGravity", false);
		Add<Collider>(piece);
		Add<AudioSource>(piece, "clip", Clip("piece"));
		Add<Cube>(piece);
		return piece;
	}

	void Shop()
	{
		Add<IAPManager>(Obj("IAPManager"));
		string[] names = { "RemoveAds", "Coins2000", "Coins5000", "Coins12000", "Mushroom", "Egg", "Ketchup", "Onion", "Pepper", "Pickles", "Tomato", "Salad", "Freeze" };
		var items = names.Select(ShopItem).ToArray();
		var dialog = Obj("Dialog", 1500f, -208f, 0f);
		var yes = Button<shopButtonYes>("Yes", "mDialog", dialog).gameObject;
		var no = Button<shopButtonNo>("No", "mDialog", dialog).gameObject;
		var buy = Obj("Buy");
		var buyReal = Obj("BuyReal");
		var manager = Obj("ShopManager");
		Add<AudioSource>(manager);
		Add<ShopManager>(manager, "mSoundClick", Clip("click"), "mShopItems", items, "mDialogWindow", dialog,
			"mTotalCoinsText", Add<Text>(Obj("TotalCoins")), "mTextButtonBuy", Add<Text>(buy), "mTextButtonBuyReal", Add<Text>(buyReal),
			"mTextPurchsed", Add<Text>(Obj("Purchased")), "mTextAds", Label(items[0]), "mTextYes", Add<Text>(yes),
			"mTextNo", Add<Text>(no), "mTextDialog", Add<Text>(dialog), "mTextLevelFreeze", Add<Text>(Obj("FreezeLevel")),
			"mTextGold1", Label(items[1]), "mTextGold2", Label(items[2]), "mTextGold3", Label(items[3]),
			"mTextChampi", Label(items[4]), "mTextEgg", Label(items[5]), "mTextKetchup", Label(items[6]), "mTextLuk", Label(items[7]),
			"mTextPaper", Label(items[8]), "mTextPicculi", Label(items[9]), "mTextTomat", Label(items[10]), "mTextSalat", Label(items[11]),
			"mTextFreeze", Label(items[12]), "mButtonBuy", Add<Image>(buy), "mButtonBuyReal", Add<Image>(buyReal), "mButtonNo", Add<Image>(no));
		Button<shopToLeft>("Left");
		Button<shopToRight>("Right");
	}

	/// <summary>An item waits off-screen; its clips slide it in or out, then return it to idle.</summary>
	GameObject ShopItem(string name)
	{
		var item = Obj(name, 1000f, 0f, 0f);
		Add<Text>(item);
		Add<shopItem>(item);
		clips[Add<Animator>(item)] = (slide, value) =>
		{
			if (value)
			{
				// mShow… brings it to x 0, mHideToLeft to -1000, any other clip to 1000.
				item.transform.position = new Vector3(slide.StartsWith("mShow") ? 0f : slide == "mHideToLeft" ? -1000f : 1000f, 0f, 0f);
				item.SendMessage("returnTuIdol");
			}
		};
		return item;
	}

	static Text Label(GameObject o)
	{
		return o.GetComponent<Text>();
	}

	/// <summary>A button with its click clip and an AudioSource to play it.</summary>
	static T Button<T>(string name, params object[] fields) where T : Component
	{
		var button = Obj(name);
		Add<AudioSource>(button, "clip", Clip("click"));
		var script = Add<T>(button, fields);
		// Only a non-public field declared on T itself is found; without one nothing is set.
		typeof(T).GetField("mSoundClick", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(script, Clip("click"));
		return script;
	}

	static GameObject Obj(string name, float x = 0f, float y = 0f, float z = 0f)
	{
		var o = new GameObject(name);
		o.AddComponent(typeof(RectTransform));
		o.transform.position = new Vector3(x, y, z);
		Engine.Objects.Add(o);
		return o;
	}

	/// <summary>Adds a component and sets its fields, name and value in turn, as the inspector would.</summary>
	static T Add<T>(GameObject o, params object[] fields) where T : Component
	{
		var component = (T)o.AddComponent(typeof(T));
		for (int i = 0; i < fields.Length; i += 2)
			typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
		return component;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
