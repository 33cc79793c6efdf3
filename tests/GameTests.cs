/*
 * Drives the game through Program's text commands and checks the returned screen lines, the
 * captured console output and static state such as PlayerPrefs, ModeManager.Instance and
 * Application.quitting. Menu resets the saved progress and Paid, restarts at the splash and skips
 * it with O before running its commands. Run returns only the last screen.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static: all tests stay in this class.
public class GameTests {
	readonly StringWriter output = new();
	/// <summary>
	/// Each test gets a fresh writer, so the music and error lines are checked per test.
	/// </summary>
	public GameTests() => Console.SetOut(output);

	static string Menu(params string[] commands) {
		PlayerPrefs.SetInt("LastLevelOn", 0);
		Program.Begin();
		// Once a ModeManager is kept, the splash's new one destroys itself, so Paid is not reread
		// and is reset here instead.
		ModeManager.Instance.Paid = false;
		Program.Do("o");
		return Run(commands);
	}

	static string Run(params string[] commands) => Array.ConvertAll(commands, Program.Do).LastOrDefault();

	[Fact]
	public void SplashLoadsTheMenuAfterThreeSecondsOrOnO() {
		Program.Begin();
		// The game is still on the splash after 2.5 seconds; the next 0.5 reaches three seconds
		// and the menu.
		Assert.Equal("splash:", Run("wait 2.5"));
		Assert.StartsWith("startscreen:", Run("wait 0.5"));
		Program.Begin();
		Assert.StartsWith("startscreen:", Run("o"));
	}

	[Fact]
	public void MusicGoesOnIntoTheMenuAndSwitchesForTheLevels() {
		Program.Begin();
		var music = MusicManager.Instance;
		output.GetStringBuilder().Clear();
		Assert.Equal("menu theme", music.audio.clip.name);
		Run("o", "o", "o", "goal 1", "wait 2", "down", "o", "goal 1", "wait 2", "up", "o");
		// Moving from level1 to level2 prints nothing, so only two theme lines are expected.
		Assert.Equal("music: level theme\nmusic: menu theme\n", output.ToString());
		Assert.Same(music, MusicManager.Instance);
		Assert.Single(GameObject.Scene, g => g.name == "music");
	}

	[Fact]
	public void DpadMovesTheHighlightAndWraps() {
		Assert.EndsWith("[txt_quit]", Menu("up"));
		Assert.StartsWith("startscreen: [txt_select_sp]", Run("down"));
		Assert.Equal(1f, GameObject.Find("txt_quit").transform.localScale.x);
	}

	[Fact]
	public void ModeButtonsSwitchPanels() {
		Assert.StartsWith("startscreen: [txt_play]", Menu("o"));
		Assert.StartsWith("startscreen: [txt_mpbuy_1]", Run("down", "down", "o"));
		Assert.StartsWith("startscreen: [txt_select_sp]", Run("up", "o"));
		// The multiselect panel keeps its earlier selection, txt_backtomenu, so txt_mpbuy_1 is
		// shown without brackets.
		Assert.StartsWith("startscreen: txt_mpbuy_1", Run("down", "o"));
	}

	[Fact]
	public void NewGameContinuesTheSavedLevelAndQuitQuits() {
		Assert.StartsWith("level1:", Menu("o", "o"));
		Assert.StartsWith("level1:", Menu("o", "down", "o"));
		Menu();
		PlayerPrefs.SetInt("LastLevelOn", 3);
		Assert.StartsWith("level2:", Run("o", "down", "o"));
		Menu("up", "o");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void PurchaseUnlocksMultiplayerOnlyWhenTheStoreApproves() {
		Menu("down", "o", "o");
		Assert.Contains("error: OuyaPurchaseOnFailure", output.ToString());
		Assert.False(ModeManager.Instance.Paid);
		OuyaSDK.approve = true;
		// The finally block puts approve back, since the stub's flag is static and other tests
		// expect refusals.
		try { Run("o"); }
		finally { OuyaSDK.approve = false; }
		Assert.Equal(1, PlayerPrefs.GetInt("Paid"));
		Assert.StartsWith("level1:", Run("down", "o"));
		Assert.True(ModeManager.Instance.isMultiplayer);
	}

	[Fact]
	public void BallInAGoalEndsTheLevelForTheRightPlayer() {
		Menu("o", "o", "goal 1");
		Assert.Null(GameObject.Find("ball"));
		// The game-over screen is not up 1.5 seconds after the goal, but it is by 2.
		Assert.Equal("level1:", Run("wait 1.5"));
		Assert.EndsWith("txt_playnext txt_menu \"You win!\"", Run("wait 0.5"));
		Assert.Equal(3, PlayerPrefs.GetInt("LastLevelOn"));
		Assert.Equal("level1: [txt_playagain] txt_menu \"You lose...\"", Run("o", "goal 2", "wait 2"));
		ModeManager.Instance.isMultiplayer = true;
		Assert.EndsWith("txt_playnext txt_menu \"Player 2 wins!\"", Run("o", "goal 2", "wait 2"));
		Assert.EndsWith("\"Player 1 wins!\"", Run("o", "goal 1", "wait 2"));
	}

	[Fact]
	public void GameOverButtonsReplayGoOnOrLeave() {
		Assert.Equal("level1:", Menu("o", "o", "goal 1", "wait 2", "o"));
		Assert.StartsWith("level2:", Run("goal 1", "wait 2", "down", "o"));
		Assert.StartsWith("startscreen:", Run("goal 1", "wait 2", "up", "o"));
	}
}
