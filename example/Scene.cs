// The engine's part, played on the stand-ins of stubs/: it makes the objects of one scene, fills the
// scripts' fields as the Inspector would, calls Start, runs frames of Update with touches and keys,
// and sends the mouse events. Each command-line step runs in the same scene; see the README.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scene {
	// The object of each script named so far, by its step name ("MainMenu.Tournament", "Hellp").
	public static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	// The windows that the scripts' GameObject fields point at, by field name.
	public static readonly Dictionary<string, GameObject> windows = new Dictionary<string, GameObject>();
	static readonly string[] teams = { "Team 0", "Team 1", "Team 2", "Team 3", "Team 4", "Team 5", "Team 6", "Team 7" };
	static readonly string[] saved = { "flag_player_no", "flag_oplayer_no", "sound", "is_match_start", "is_Quickmatch", "is_tounament_team_set", "tounament_status", "is_tournament", "group_t_0", "group_t_1", "group_t_2", "group_t_3", "ScoreLocal", "ScoreVisit" };

	static void Load() {
		string[] window_names = { "Loaing_window", "loading", "Help_window", "help", "window_owned", "pause", "gameover_window", "game over", "next_btn", "next", "replay_btn", "replay" };
		for (int i = 0; i < window_names.Length; i += 2) {
			windows[window_names[i]] = new GameObject(window_names[i + 1]) { active = false };
		}
		new GameObject("Admob").AddComponent<GoogleMobileAdsDemoScript>();
		GameObject menu = new GameObject("MainMenu");
		string[] buttons = { "abtn_QuickPlay", "Quick_Match", "abtn_tournament", "Tournament", "abtn_setting", "Setting", "abtn_hellp", "Helps", "abtn_more", "MoreGames" };
		for (int i = 0; i < buttons.Length; i += 2) {
			GameObject button = new GameObject(buttons[i], menu);
			button.AddComponent<Animation>();
			Put("MainMenu." + buttons[i + 1], button);
		}
	}

	// The object of the script that a step names ("PlayMatch.Play_Status", "GameFlags.opponent",
	// "Music"), put into the scene and started the first time; null when the code has no such script.
	public static GameObject Named(string name) {
		if (windows.Count == 0) {
			Load();
		}
		GameObject g;
		return objects.TryGetValue(name, out g) ? g : Put(name, null);
	}

	static GameObject Put(string name, GameObject g) {
		string[] part = name.Split('.');
		Type type = typeof(MainMenu).Assembly.GetType(part[0]);
		if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour))) {
			return null;
		}
		FieldInfo status_field = type.GetField(type == typeof(GameFlags) ? "is_player_team" : "btn");
		object status = null;
		if (status_field == null ? part.Length != 1 : part.Length != 2 || !Parse(status_field.FieldType, part[1], out status)) {
			return null;
		}
		g = g ?? (type == typeof(Hellp) ? windows["Help_window"] : new GameObject(name));
		GUITexture gui = g.AddComponent<GUITexture>();
		gui.pixelInset = new Rect(100 * objects.Count, 0, 80, 40);
		g.AddComponent<AudioSource>();
		Component script = g.AddComponent(type);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
			object value = null;
			if (f.FieldType == typeof(Texture2D)) {
				value = new Texture2D { name = f.Name == "normal_texture" ? "normal" : "selected" };
			} else if (f.FieldType == typeof(AudioClip)) {
				value = new AudioClip { name = "click" };
			} else if (f.FieldType == typeof(GameObject)) {
				value = windows[f.Name];
			} else if (f.FieldType == typeof(Texture2D[])) {
				value = Array.ConvertAll(teams, team => new Texture2D { name = "flag of " + team });
			} else if (f.FieldType == typeof(string[])) {
				value = teams;
			} else if (f.FieldType == typeof(GUITexture)) {
				value = new GameObject(f.Name).AddComponent<GUITexture>();
			} else if (f.FieldType == typeof(GUIText)) {
				value = new GUIText();
			}
			f.SetValue(script, value ?? status);
		}
		gui.texture = (Texture2D)type.GetField("normal_texture")?.GetValue(script);
		objects[name] = g;
		g.active = true;
		g.SendMessage("Start");
		return g;
	}

	static bool Parse(Type type, string text, out object status) {
		if (type == typeof(bool)) {
			status = text == "player" ? true : text == "opponent" ? false : null;
			return status != null;
		}
		return Enum.TryParse(type, text, out status) && Enum.IsDefined(type, status);
	}

	// One frame: Update on every active script, with the touches and keys that the host fed.
	public static void Frame() {
		foreach (GameObject g in GameObject.all.ToArray()) {
			if (g.live) {
				g.SendMessage("Update");
			}
		}
		Input.touches.Clear();
		Input.keys_down.Clear();
	}

	public static void Click(GameObject g) {
		g.SendMessage("OnMouseEnter");
		g.SendMessage("OnMouseUp");
		g.SendMessage("OnMouseExit");
	}

	// A finger begins on the button in one frame and ends on it in the next.
	public static void Touch(GameObject g) {
		Rect r = g.GetComponent<GUITexture>().pixelInset;
		Vector2 middle = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		Input.touches.Add(new Touch { phase = TouchPhase.Began, position = middle });
		Frame();
		Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = middle });
		Frame();
	}

	public static void Escape() {
		Input.keys_down.Add(KeyCode.Escape);
		Frame();
	}

	// What a player would see after a step: the scene, time, windows, the named object's textures and
	// texts, and the saved ints.
	static void Show(string name, GameObject g) {
		string shown = "";
		foreach (GameObject window in windows.Values) {
			shown += window.live ? " [" + window.name + "]" : "";
		}
		Console.WriteLine("  scene " + (Application.loadedLevelName ?? "-") + ", time scale " + Time.timeScale + ", shown:" + (shown == "" ? " nothing" : shown));
		string seen = "";
		foreach (Component c in g.components) {
			seen += c is GUITexture own && own.texture != null ? " texture=" + own.texture.name : "";
			foreach (FieldInfo f in c.GetType().GetFields()) {
				object value = f.GetValue(c);
				seen += value is GUITexture flag ? " " + f.Name + "=" + flag.texture?.name : value is GUIText label ? " " + f.Name + "=\"" + label.text + "\"" : "";
			}
		}
		Console.WriteLine("  " + name + ":" + (seen == "" ? " -" : seen));
		string ints = "";
		foreach (string key in saved) {
			ints += PlayerPrefs.HasKey(key) ? " " + key + "=" + PlayerPrefs.GetInt(key) : "";
		}
		Console.WriteLine("  saved:" + ints);
	}

	public static int Main(string[] args) {
		foreach (string step in args) {
			string[] pair = step.Split('=');
			int value;
			if (pair.Length == 2 && int.TryParse(pair[1], out value)) {
				PlayerPrefs.SetInt(pair[0], value);
				continue;
			}
			if (step == "android") {
				Application.platform = RuntimePlatform.Android;
				continue;
			}
			Console.WriteLine("> " + step);
			int colon = step.IndexOf(':');
			string action = colon < 0 ? "" : step.Substring(0, colon);
			string name = step.Substring(colon + 1);
			GameObject g = Array.IndexOf(new[] { "", "click", "touch", "escape" }, action) < 0 ? null : Named(name);
			if (g == null) {
				Console.Error.WriteLine("usage: name=value | android | [click:|touch:|escape:]Script[.Status], e.g. click:MainMenu.Tournament");
				return 2;
			}
			if (action == "click") {
				Click(g);
			} else if (action == "touch") {
				Touch(g);
			} else if (action == "escape") {
				Escape();
			}
			Show(name, g);
		}
		return 0;
	}
}
