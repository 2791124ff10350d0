/*
 * Plays levels through StartLevel, screen clicks, keys and game messages, checking the pause menu,
 * the HUD labels, enemy waves, player health, the win sequence and the locked-weapon dialog. Game
 * time moves only through Host.Run and Host.Frame, so every timing below is an exact bound.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void PauseResumeReplayAndMainMenu()
	{
		StartLevel(2);
		// The pause button at (60, 90) shows an interstitial ad; one frame later time is frozen
		// and the pause background is drawn.
		Assert.Contains("[ads] interstitial", During(() => Host.Click(60, 90)));
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(Host.screen, d => d.texture != null && d.texture.name == "bgPause");
		Host.Click(960, 350);
		// Resume sets timeScale back to 1 and status 2; Escape then pauses again with status 3.
		Assert.Equal((1f, 2), (Time.timeScale, SettingsGame.GetGameStatus()));
		Host.Key(KeyCode.Escape);
		Assert.Equal((0f, 3), (Time.timeScale, SettingsGame.GetGameStatus()));
		// Replay reloads the Loading scene and keeps level 2 selected.
		Assert.Contains("[scene] Loading loaded", During(() => Host.Click(640, 350)));
		Assert.Equal(2, SettingsGame.GetGameLevelM1());
		Host.Frame();
		Find("GameState").SendMessage("OnApplicationPause", true);
		// After an application pause, the button at (300, 350) leads to SelectLevel and unfreezes
		// time.
		Host.Click(300, 350);
		Assert.Equal(("SelectLevel", 1f), (Application.loadedLevelName, Time.timeScale));
	}

	[Fact]
	public void LevelStartShowsHealthKillsAndRain()
	{
		// Capturing the whole start keeps the music and analytics lines printed while the level
		// loads.
		string start = During(() => StartLevel(3));
		Assert.Equal("100", Label("lHealth").text);
		Assert.Equal("0 / " + GameConstants.GetGameLevelEnemies(3), Label("lEnemy").text);
		// Rain is on for level 3 and off for level 2.
		Assert.True(Player.RainPartical.activeSelf);
		Assert.Contains("plays bgGamePlay at 1", start);
		Assert.Contains("[analytics] screen Play Mission and Level: 1 - 3", start);
		StartLevel(2);
		Assert.False(Player.RainPartical.activeSelf);
	}

	[Fact]
	public void LevelTotalsAreRunsOfThreeThatGrow()
	{
		for (int level = 1; level <= 30; level++)
		{
			// Starting at level 1 and comparing with level - 1 also covers level 0, so totals over
			// 0..30 are multiples of three and strictly rising.
			Assert.Equal(0, GameConstants.GetGameLevelEnemies(level) % 3);
			Assert.True(GameConstants.GetGameLevelEnemies(level) > GameConstants.GetGameLevelEnemies(level - 1));
		}
	}

	[Fact]
	public void LateLevelsLetTwoEnemiesLive()
	{
		SettingsGame.SetGameMission(3);
		SettingsGame.SetGameLevelM3(28);
		Host.Load("Loading");
		Host.Run(1.1f);
		// Two kills in mission 3, level 28 still leave two enemies alive together.
		Alive()[0].gameObject.SendMessage("DecreaseHealth", 400);
		Alive()[0].gameObject.SendMessage("DecreaseHealth", 400);
		Assert.Equal(2, Alive().Length);
	}

	[Fact]
	public void WavesComeInRunsAndEveryFifthIsHeavy()
	{
		StartLevel(3);
		Assert.Single(Alive());
		// The second enemy of a wave appears between 0.45 s and 0.55 s, the third within the
		// following second.
		Host.Run(0.45f);
		Assert.Single(Alive());
		Host.Run(0.1f);
		Assert.Equal(2, Alive().Length);
		Host.Run(1);
		Assert.Equal(3, Alive().Length);
		// Four passes clear waves 1 to 4, so the fifth wave is the one checked, made of three
		// Enemy3.
		for (int wave = 2; wave <= 5; wave++)
		{
			KillAll();
			Host.Run(1.1f);
		}
		Assert.Equal(new[] { "Enemy3(Clone)", "Enemy3(Clone)", "Enemy3(Clone)" }, System.Array.ConvertAll(Alive(), e => e.gameObject.name));
		Assert.True(Player.topEnemiesEncounter.activeSelf);
		// The heavy-wave banner stays between 7.7 s and 8 s.
		Host.Run(7.7f);
		Assert.True(Player.topEnemiesEncounter.activeSelf);
		Host.Run(0.3f);
		Assert.False(Player.topEnemiesEncounter.activeSelf);
	}

	[Fact]
	public void HitsTakeHealthTurnTheLabelRedAndEndTheGame()
	{
		StartLevel(1);
		GameObject player = Find("Player");
		// 75 damage leaves 25 in green and draws a texture tinted with red 0.75 that is not fully
		// transparent.
		player.SendMessage("DecreaseHealth", 75);
		Host.Frame();
		Assert.Equal(("25", Color.green), (Label("lHealth").text, Label("lHealth").color));
		Assert.Contains(Host.screen, d => d.kind == "Texture" && d.color.r == 0.75f && d.color.a > 0);
		// A value of 0 still lowers health by one, 25 to 24, and at 24 the label turns red; 24
		// more ends the game.
		player.SendMessage("DecreaseHealth", 0);
		Host.Frame();
		Assert.Equal(("24", Color.red), (Label("lHealth").text, Label("lHealth").color));
		player.SendMessage("DecreaseHealth", 24);
		Host.Frame();
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void KillingEveryEnemyWinsTheLevelASecondLater()
	{
		StartLevel(0);
		Host.Run(1.1f);
		// an extra enemy for sitting too long; the next run stops at the level's total
		Find("Player").SendMessage("PlayerIsSittingForLongTime", 1);
		Host.Frame();
		KillAll();
		Host.Run(1.1f);
		// Status stays 2 after the first clear because the next wave comes; clearing it gives
		// status 4.
		Assert.Equal(2, SettingsGame.GetGameStatus());
		KillAll();
		Assert.Equal(4, SettingsGame.GetGameStatus());
		Host.Run(0.9f);
		// The win moves on to GameOver between 0.9 s and 1.1 s after the last kill.
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void LockedWeaponDialogFreezesTimeUntilCancel()
	{
		StartLevel(1);
		// Status 8 freezes time and opens a window; its cancel button at (680, 470) restores
		// status 2 and timeScale 1.
		Find("GameState").SendMessage("ChangeGameStatus", 8);
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.Contains(Host.screen, d => d.kind == "Window");
		Host.Click(680, 470);
		Assert.Equal((2, 1f), (SettingsGame.GetGameStatus(), Time.timeScale));
	}
}
