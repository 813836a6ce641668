/*
 * Tests that start the scripts in the example's scene and check what each screen does, read back
 * from the printed lines, the loaded scene name, the textures, the texts and the saved ints. Each
 * case gets a scene emptied by the constructor, fills PlayerPrefs where a script's Start will read
 * them, then gets its objects from Scene.Named, which calls Start the first time it is asked for a
 * name. Input reaches the scripts through Scene.Click, Touch, Escape and Frame, or through
 * SendMessage for a single mouse event. All of this state is static, so the cases depend on that
 * reset and on running one at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Engine state is static, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of the screens, run through the scripts of src/ in the example's scene.
public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for each case, so this runs before every test. Clearing
	/// Scene.windows matters beyond tidiness: Named calls Load only while windows is empty, so the
	/// next Named rebuilds the windows, the Admob object and the menu buttons in the emptied
	/// GameObject.all. A stale Scene.objects entry would hand back an object from an earlier case
	/// that Frame no longer updates.
	/// </summary>
	public JobTests() {
		PlayerPrefs.DeleteAll();
		GameObject.all.Clear();
		Scene.objects.Clear();
		Scene.windows.Clear();
		Host.printed.Clear();
		Time.timeScale = 1;
		Application.loadedLevelName = null;
		Application.platform = RuntimePlatform.WindowsPlayer;
		UnityAdController.counter = 0;
	}

	/// <summary>
	/// The first call for a name makes and starts its object, and later calls reuse it. The object
	/// then gets enter, up and exit in that order, which is a whole mouse click.
	/// </summary>
	static GameObject Click(string name) {
		GameObject g = Scene.Named(name);
		Scene.Click(g);
		return g;
	}

	/// <summary>
	/// Reads the first GUITexture on the object. Put sets its texture from the script's
	/// normal_texture field, so the name reads "normal" or "selected", or a flag name. The object
	/// needs both a GUITexture and a texture, or this throws.
	/// </summary>
	static string Texture(GameObject g) {
		return g.GetComponent<GUITexture>().texture.name;
	}

	/// <summary>
	/// Values come back in the order of the keys. A key that was never set reads 0, so 0 does not
	/// tell an unset key from a saved zero.
	/// </summary>
	static int[] Ints(params string[] keys) {
		return Array.ConvertAll(keys, PlayerPrefs.GetInt);
	}

	static List<string> Ads() {
		return Host.printed.FindAll(line => line.Contains("interstitial"));
	}

	static List<string> StorePages() {
		return Host.printed.FindAll(line => line.StartsWith("store page opens"));
	}

	[Fact]
	public void FirstStartSavesTheDefaultsAndLaterStartsKeepTheChoices() {
		// Asking for this name runs MainMenu's Start on an empty PlayerPrefs.
		Scene.Named("MainMenu.Back");
		Assert.Equal(new[] { 0, 2, 1, 1 }, Ints("flag_player_no", "flag_oplayer_no", "sound", "is_match_start"));
		PlayerPrefs.SetInt("flag_oplayer_no", 5);
		PlayerPrefs.SetInt("sound", 0);
		// A different name makes a second object, so Start runs again, now on the changed values.
		Scene.Named("MainMenu.Rating");
		Assert.Equal(new[] { 0, 5, 0 }, Ints("flag_player_no", "flag_oplayer_no", "sound"));
	}

	[Theory]
	[InlineData(1, "plays")]
	[InlineData(null, "stopped")]
	public void MusicFollowsTheSoundSetting(int? sound, string music) {
		PlayerPrefs.SetInt("flag_player_no", 0);
		// With null the sound key stays unset, and the music is expected to stop.
		if (sound != null) {
			PlayerPrefs.SetInt("sound", sound.Value);
		}
		Scene.Named("Music");
		Assert.Contains("Music: music " + music, Host.printed);
	}

	[Theory]
	[InlineData("MainMenu.Rating", 1, true)]
	[InlineData("PlayMatch.Back", 1, true)]
	[InlineData("Pause.Next_half", 0, false)]
	[InlineData("Buttons", 1, false)]
	public void AButtonIsSelectedWhileTheMouseIsOverIt(string name, int sound, bool clicks) {
		GameObject g = Scene.Named(name);
		// The sound value is set after Start has run. The click sound is therefore judged by the
		// value saved when the mouse enters.
		PlayerPrefs.SetInt("sound", sound);
		g.SendMessage("OnMouseEnter");
		Assert.Equal("selected", Texture(g));
		Assert.Equal(clicks, Host.printed.Contains(g.name + ": sound click"));
		g.SendMessage("OnMouseExit");
		Assert.Equal("normal", Texture(g));
	}

	[Theory]
	[InlineData("MainMenu.Back", "MainMenu")]
	[InlineData("PlayMatch.Back", "MainMenu")]
	[InlineData("Pause.Next", "Quickplay")]
	[InlineData("Buttons", null)]
	public void OnAndroidTheMouseIsIgnoredAndATouchActsOnlyWhenItEndsOnTheButton(string name, string scene) {
		// With the platform set to Android, the plain mouse events below are expected to change
		// neither the texture nor the scene.
		Application.platform = RuntimePlatform.Android;
		GameObject g = Scene.Named(name);
		g.SendMessage("OnMouseEnter");
		g.SendMessage("OnMouseUp");
		Assert.Equal("normal", Texture(g));
		Assert.Null(Application.loadedLevelName);
		Rect button = g.GetComponent<GUITexture>().pixelInset;
		// Put places insets at x = 100 times the number of objects already put, with size 80 by
		// 40. An object put when three exist covers (300,0) to (380,40), so a press at (301,1)
		// lands inside it under Rect.Contains.
		Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(button.x + 1, button.y + 1) });
		Scene.Frame();
		Assert.Equal("selected", Texture(g));
		// (-1,-1) lies left of every inset, since every x is 100 times a count and so never
		// negative. A touch that ends here must deselect the button without acting.
		Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2(-1, -1) });
		Scene.Frame();
		Assert.Equal("normal", Texture(g));
		Assert.Null(Application.loadedLevelName);
		// Scene.Touch begins and ends the touch at the middle of the inset, in two frames. In the
		// example above that is (340,20).
		Scene.Touch(g);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Quick_Match", "Quickplay", null, 1, true)]
	[InlineData("Tournament", "tounament_1", "Heyzap interstitial shown", 0, true)]
	[InlineData("Setting", "setting", "AdMob interstitial shown", 0, true)]
	[InlineData("Helps", "Help", "Tappx interstitial shown", 0, true)]
	[InlineData("Play_quick_match", "LoadingScene5", "AdMob interstitial shown", 1, false)]
	[InlineData("Play_tounament", "tounament_1", null, 0, false)]
	[InlineData("New_tounament", "shop_football", null, 0, false)]
	[InlineData("Back", "MainMenu", null, 0, false)]
	public void MainMenuButtonsLoadTheirScenes(string status, string scene, string ad, int quick_match, bool animated) {
		Click("MainMenu." + status);
		// The first four rows are the main-menu buttons. They are expected to play out_more on
		// abtn_more, and each row expects the loading window to be shown.
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(ad == null ? new string[0] : new[] { ad }, Ads());
		Assert.Equal(quick_match, PlayerPrefs.GetInt("is_Quickmatch"));
		Assert.Equal(animated, Host.printed.Contains("abtn_more: animation out_more"));
		Assert.True(Scene.windows["Loaing_window"].live);
	}

	[Theory]
	[InlineData("Tournament")]
	[InlineData("Play_tounament")]
	public void TheTournamentGoesToTheGroupOnceOneIsDrawn(string status) {
		// Once a group is drawn, both buttons are expected to go to the group scene and show no
		// ad.
		PlayerPrefs.SetInt("is_tounament_team_set", 1);
		Click("MainMenu." + status);
		Assert.Equal("tounament_2", Application.loadedLevelName);
		Assert.Empty(Ads());
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AMousePressLocksTheMenuUntilTheHelpWindowResetsIt(bool back_key) {
		GameObject more = Scene.Named("MainMenu.MoreGames");
		GameObject help = Scene.Named("Hellp");
		GameObject setting = Click("MainMenu.Setting");
		// A touch on the same button after a mouse click is expected to show no second ad, and
		// More Games is expected to open nothing.
		Scene.Touch(setting);
		Assert.Single(Ads());
		Scene.Click(more);
		Assert.Empty(StorePages());
		if (back_key) {
			Scene.Escape();
		} else {
			// Hellp's object is the Help_window itself. Either a click on it or the back key must
			// hide it and free the menu.
			Scene.Click(help);
		}
		Assert.False(help.live);
		Scene.Click(more);
		Assert.Single(StorePages());
	}

	[Theory]
	[InlineData("Rating", "details?id=com.example.football.game")]
	[InlineData("MoreGames", "dev?id=")]
	[InlineData("HUNTING", "details?id=com.example.sniper.hunting")]
	public void StoreButtonsOpenTheirPages(string status, string page) {
		Click("MainMenu." + status);
		Assert.Contains(page, Assert.Single(StorePages()));
	}

	[Fact]
	public void TheBackKeyActsOnlyOnTheRatingAndPlayQuickMatchButtons() {
		Scene.Named("MainMenu.Back");
		Scene.Named("PlayMatch.Back");
		Scene.Named("Pause.Mainmenu");
		// Escape feeds the key for one frame, and Frame sends Update to every live object. The
		// three scripts started so far are expected to ignore it.
		Scene.Escape();
		Assert.Null(Application.loadedLevelName);
		Scene.Named("MainMenu.Rating");
		Scene.Escape();
		// The Rating button answers with a scene named "Quit", not with Application.Quit.
		Assert.Equal("Quit", Application.loadedLevelName);
		Assert.DoesNotContain("the game quits", Host.printed);
		Scene.Named("PlayMatch.Play_quick_match");
		Scene.Escape();
		Assert.Contains("the game quits", Host.printed);
	}

	[Fact]
	public void TeamFlagsShowTheSavedTeams() {
		PlayerPrefs.SetInt("flag_player_no", 3);
		PlayerPrefs.SetInt("flag_oplayer_no", 6);
		GameObject player = Scene.Named("GameFlags.player");
		GameObject opponent = Scene.Named("GameFlags.opponent");
		// Put fills a Texture2D[] field with "flag of Team n" and a string[] field with the team
		// names. Index 3 therefore gives "flag of Team 3" and "Team 3".
		Assert.Equal(new[] { "flag of Team 3", "Team 3" }, new[] { Texture(player), player.GetComponent<GameFlags>().text_gui.text });
		Assert.Equal(new[] { "flag of Team 6", "Team 6" }, new[] { Texture(opponent), opponent.GetComponent<GameFlags>().text_gui.text });
	}

	[Fact]
	public void TheDrawPicksFourDifferentOpponentsNoneThePlayersTeam() {
		GameObject draw = Scene.Named("PlayMatch.Play_Status");
		// 8 teams times 25 draws gives 200 random draws, enough to catch repeats. Each draw saves
		// the group as set and the status as 0, so both values are put back before the next click.
		for (int player = 0; player < 8; player++) {
			for (int i = 0; i < 25; i++) {
				PlayerPrefs.SetInt("flag_player_no", player);
				PlayerPrefs.SetInt("is_tounament_team_set", 0);
				PlayerPrefs.SetInt("tounament_status", 2);
				Scene.Click(draw);
				int[] group = Ints("group_t_0", "group_t_1", "group_t_2", "group_t_3");
				Assert.Equal(4, new HashSet<int>(group).Count);
				Assert.All(group, team => Assert.InRange(team, 0, 7));
				Assert.DoesNotContain(player, group);
				Assert.Equal(new[] { 1, 0 }, Ints("is_tounament_team_set", "tounament_status"));
			}
		}
		Assert.Equal("tounament_2", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Play_quick_match", "LoadingScene5", null, 0, 1)]
	[InlineData("Play_Qmatch", "LoadingScene5", null, 0, 1)]
	[InlineData("Play_Tmatch", "LoadingScene5", "AdMob interstitial shown", 2, 1)]
	[InlineData("New_tounament", "tounament_1", "Tappx interstitial shown", 1, 0)]
	[InlineData("Back", "MainMenu", null, 1, 1)]
	public void TeamAndGroupButtonsLoadTheirScenes(string status, string scene, string ad, int tournament, int group_set) {
		// Both values start at 1, so the expected values show which buttons clear them.
		PlayerPrefs.SetInt("is_tournament", 1);
		PlayerPrefs.SetInt("is_tounament_team_set", 1);
		Click("PlayMatch." + status);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(ad == null ? new string[0] : new[] { ad }, Ads());
		Assert.Equal(new[] { tournament, group_set }, Ints("is_tournament", "is_tounament_team_set"));
	}

	[Fact]
	public void HalfTimeShowsBothFlagsAndTheScore() {
		PlayerPrefs.SetInt("flag_player_no", 4);
		PlayerPrefs.SetInt("flag_oplayer_no", 6);
		PlayerPrefs.SetInt("ScoreLocal", 2);
		PlayerPrefs.SetInt("ScoreVisit", 1);
		HalfTime board = Scene.Named("HalfTime").GetComponent<HalfTime>();
		Assert.Equal(new[] { "flag of Team 4", "flag of Team 6", "2", "1" }, new[] { board.flag_player.texture.name, board.flag_opponent.texture.name, board.text_player.text, board.text_oponent.text });
	}

	[Theory]
	[InlineData(1, 0, 0, 2, "Match Draw !", "replay", 2, 1)]
	[InlineData(0, 2, 1, 2, "Team 4  Won the Match !", "next", 3, 1)]
	[InlineData(0, 2, 1, 3, "Team 4  Won the Match !", "replay", 0, 0)]
	[InlineData(0, 0, 1, 0, "Team 6  Won the Match !", "next", 1, 1)]
	[InlineData(0, 1, 1, 1, "Match Draw !", "replay", 0, 0)]
	public void FullTimeShowsTheWinnerAndTheWayOn(int quick_match, int local, int visit, int status, string text, string button, int next_status, int group_set) {
		PlayerPrefs.SetInt("flag_player_no", 4);
		PlayerPrefs.SetInt("flag_oplayer_no", 6);
		PlayerPrefs.SetInt("is_Quickmatch", quick_match);
		PlayerPrefs.SetInt("ScoreLocal", local);
		PlayerPrefs.SetInt("ScoreVisit", visit);
		PlayerPrefs.SetInt("tounament_status", status);
		PlayerPrefs.SetInt("is_tounament_team_set", 1);
		NextHalf board = Scene.Named("NextHalf").GetComponent<NextHalf>();
		Assert.Equal(new[] { "flag of Team 4", "flag of Team 6", text, "" + local, "" + visit }, new[] { board.flag_player.texture.name, board.flag_opponent.texture.name, board.text_status.text, board.text_player.text, board.text_oponent.text });
		Assert.True(board.gameover_window.live);
		Assert.Equal(new[] { button == "next", button == "replay" }, new[] { board.next_btn.live, board.replay_btn.live });
		Assert.Equal(new[] { next_status, group_set }, Ints("tounament_status", "is_tounament_team_set"));
	}

	[Fact]
	public void PauseAlternatesTheAdNetworksAndFreezesTimeUntilResumed() {
		// The first pause is expected to use Heyzap and raise the counter to 1. The second pause,
		// at counter 1, is expected to use AdMob and raise it to 2.
		GameObject pause = Click("Pause.Pause");
		Assert.Equal(new[] { "Heyzap interstitial shown" }, Ads());
		Assert.Equal(1, UnityAdController.counter);
		Assert.True(Scene.windows["window_owned"].live);
		Assert.Equal(0, Time.timeScale);
		Click("Pause.Resume");
		Assert.Equal("AdMob interstitial requested", Ads()[1]);
		Assert.False(Scene.windows["window_owned"].live);
		Assert.Equal(1, Time.timeScale);
		Scene.Click(pause);
		Assert.Equal("AdMob interstitial shown", Ads()[2]);
		Assert.Equal(2, UnityAdController.counter);
		Click("Pause.Next_half");
		Assert.False(Scene.windows["window_owned"].live);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("Mainmenu", 0, "mainmenu")]
	[InlineData("Next", 0, "Quickplay")]
	[InlineData("Replay", 1, "LoadingScene5")]
	[InlineData("Replay", 0, "tounament_1")]
	public void LeavingThePauseLoadsTheSceneAndLetsTimeRun(string status, int quick_match, string scene) {
		PlayerPrefs.SetInt("is_Quickmatch", quick_match);
		// Time is frozen first, so a time scale of 1 afterwards shows that the button restarted
		// it.
		Time.timeScale = 0;
		Click("Pause." + status);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}
}
