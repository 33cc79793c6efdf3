// The host: builds the scenes, presses buttons, lets time pass, moves the ball as physics would.
using System;
using System.Linq;
using UnityEngine;
using static OuyaSDK.KeyEnum;

public static class Program {
	static AudioClip menuTheme = new() { name = "menu theme" }, levelTheme = new() { name = "level theme" };

	static Program() {
		// Scene order is the level index, and splash is 0, which Begin loads; each builder runs at
		// the start of the first Frame after a LoadLevel request, once the unkept objects are
		// destroyed.
		Application.scenes.AddRange(new (string, Action)[] { ("splash", () => {
			new GameObject("splash").AddComponent<splashScript>().gameObject.AddComponent<ReturnTomenu>();
			// Created only in splash; its Awake keeps it across later loads, and the copies made
			// by reloading splash destroy themselves.
			new GameObject("ModeManager").AddComponent<ModeManager>();
			Music(menuTheme);
		}), ("startscreen", () => {
			Music(menuTheme);
			var menu = new GameObject("menu").transform;
			Panel(menu, "gui_selectmode", "txt_select_sp", "txt_select_mp", "txt_quit");
			// Hidden panels get no Update, since Frame only runs behaviours on objects active in
			// the hierarchy.
			Panel(menu, "gui_newgame", "txt_play", "txt_continue", "support", "txt_backtomenu").SetActive(false);
			var multiselect = Panel(menu, "gui_multiselect", "txt_mpbuy_1", "txt_mpbuy_2", "txt_mpbuy_3", "txt_mpbuy_4", "txt_backtomenu");
			multiselect.SetActive(false);
			foreach (var button in multiselect.GetComponent<menuLogic>().buttons.Take(4)) button.AddComponent<PurchaseFull>();
		}), ("level1", Level), ("level2", Level) });
		Resources.prefabs["GUICamera"] = () => {
			var camera = new GameObject("GUICamera");
			var gameOverManager = Panel(camera.transform, "gameOverManager", "txt_playagain", "txt_playnext", "txt_menu");
			new GameObject("txt_winmessage", gameOverManager.transform).AddComponent<TextMesh>();
			return camera;
		};
	}

	static void Level() {
		Music(levelTheme);
		new GameObject("Player1ScoreTrigger").AddComponent<Score>();
		new GameObject("Player2ScoreTrigger").AddComponent<Score>();
		new GameObject("ball").AddComponent<Collider>();
	}

	// The first plays, as play-on-awake would.
	static void Music(AudioClip clip) {
		// AddComponent runs Awake before it returns, so the comparison sees Instance as it stands
		// after this MusicManager's Awake.
		var music = new GameObject("music").AddComponent<AudioSource>();
		music.clip = clip;
		if (music.gameObject.AddComponent<MusicManager>() == MusicManager.Instance) music.Play();
	}

	static GameObject Panel(Transform parent, string name, params string[] buttons) {
		var panel = new GameObject(name, parent);
		panel.AddComponent<menuLogic>().buttons = buttons.Select(button => new GameObject(button, panel.transform).AddComponent<buttonLogic>().gameObject).ToArray();
		return panel;
	}

	public static void Main() {
		Console.WriteLine(Begin());
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) Console.WriteLine(Do(line));
	}

	public static string Begin() {
		Application.LoadLevel(0);
		return Do("");
	}

	// One command and a frame for what it asked; returns the screen.
	public static string Do(string line) {
		var words = line.Split(' ');
		var ball = GameObject.Find("ball");
		// A wait of N seconds runs frames of at most half a second: wait 1.2 gives 0.5, 0.5 and
		// about 0.2, so a timer due inside the wait fires on the frame that reaches it.
		if (words[0] == "wait" && float.TryParse(words.Last(), out var seconds))
			for (; seconds > 0; seconds -= 0.5f) Application.Frame(Math.Min(seconds, 0.5f));
		else if (words[0] == "goal" && ball != null)
			GameObject.Find("Player" + words.Last() + "ScoreTrigger")?.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
		else {
			// The key is held for exactly one frame, so GetButtonDown reports it once; any other
			// text, including the empty line from Begin, presses nothing.
			OuyaExampleCommon.pressed = line switch { "up" => BUTTON_DPAD_UP, "down" => BUTTON_DPAD_DOWN, "o" => BUTTON_O, _ => null };
			Application.Frame(0);
			OuyaExampleCommon.pressed = null;
		}
		// A second frame carries out any LoadLevel asked for during the first, so the screen
		// already shows the new scene.
		Application.Frame(0);
		var shown = GameObject.Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components);
		// For example "startscreen: [txt_select_sp] txt_select_mp txt_quit": the bracketed button
		// is the one whose scale equals its overrideScale, followed by each visible text in
		// quotes.
		return Application.scenes[Application.loadedLevel].name + ":"
			+ string.Concat(shown.OfType<buttonLogic>().Select(b => b.transform.localScale == b.overrideScale ? " [" + b.name + "]" : " " + b.name))
			+ string.Concat(shown.OfType<TextMesh>().Select(t => " \"" + t.text + "\""));
	}
}
