/*
 * Checks the main menu, the music and sound toggles, the share button and mission select by
 * clicking screen coordinates and reading the printed lines, the loaded scene and PlayerPrefs. One
 * test runs the Example program twice as separate processes to see a setting survive between runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenuOpensTheStoreLeadsOnAndQuits()
	{
		// Booting again inside During catches the analytics line that the constructor's boot
		// printed outside it.
		Assert.Contains("[analytics] screen Main Menu", During(() => Program.Boot()));
		// The two lower buttons open the store page of the game and of its developer.
		Assert.Contains("/store/apps/details?id=", During(() => Host.Click(1000, 620)));
		Assert.Contains("/store/apps/developer?id=", During(() => Host.Click(1000, 540)));
		// Escape on the main menu quits, so the game is booted again before the next click.
		Host.Key(KeyCode.Escape);
		Assert.True(Host.quit);
		Program.Boot();
		Host.Click(1000, 430);
		Assert.Equal("Select-Mission-Jungle", Application.loadedLevelName);
	}

	[Fact]
	public void MusicAndSoundTogglesAreSavedAndHeard()
	{
		GameObject musicGame = Find("__MusicGame");
		AudioSource[] music = musicGame.GetComponents<AudioSource>();
		musicGame.SendMessage("PlayMusic", 3);
		// Turning music off stops both sources; turning it on plays bgMainMusic on the first
		// source instead of the earlier track 3.
		Host.Click(650, 620);
		Assert.Equal(0, SettingsGame.GetMusicOn());
		Assert.False(music[0].isPlaying || music[1].isPlaying);
		Host.Click(650, 620);
		Assert.Equal(1, SettingsGame.GetMusicOn());
		Assert.Equal(("bgMainMusic", true), (music[0].clip.name, music[0].isPlaying));
		// Waiting a second lets the toggle's click sound end before the sound toggle is tested.
		Host.Run(1);
		// The click that turns sound off plays no btnClick; the click that turns it back on does.
		Assert.DoesNotContain("btnClick", During(() => Host.Click(500, 620)));
		Assert.Equal(0, SettingsGame.GetSoundOn());
		Assert.Contains("btnClick", During(() => Host.Click(500, 620)));
	}

	[Fact]
	public void TheMusicChoiceIsKeptForTheNextRun()
	{
		// Both runs share this fresh working directory, so the second run can find the music
		// setting the first run saved.
		string folder = Directory.CreateTempSubdirectory().FullName;
		RunExample(folder, "click 650 620\nquit\n");
		string next = RunExample(folder, "show\n");
		// The second run shows the music toggle off and starts no menu music.
		Assert.Contains("Toggle btnMusic (599, 579, 116, 103) \"\" off", next);
		Assert.DoesNotContain("bgMainMusic", next);
	}

	/// <summary>
	/// Starts Example.dll from the test's output folder, feeds the input and closes stdin so the
	/// program sees the end of its commands. All output is read before WaitForExit so a full pipe
	/// cannot block the child.
	/// </summary>
	static string RunExample(string folder, string input)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) { WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process example = Process.Start(start))
		{
			example.StandardInput.Write(input);
			example.StandardInput.Close();
			string printed = example.StandardOutput.ReadToEnd();
			example.WaitForExit();
			return printed;
		}
	}

	[Fact]
	public void ShareButtonShowsPressedAndSharesOnRelease()
	{
		GUITexture button = Find("Share-twitter").guiTexture;
		// Pressing shows the imgActive texture; only the release restores imgSimple and shares.
		Host.Press(180, 640);
		Assert.Equal("imgActive", button.texture.name);
		string released = During(() => Host.Release(180, 640));
		Assert.Equal("imgSimple", button.texture.name);
		Assert.Contains("[share]", released);
	}

	[Fact]
	public void MissionSelectSavesTheMissionAndLeadsOn()
	{
		// The mission-select scene starts bgMainMusic within one frame.
		Assert.Contains("plays bgMainMusic", During(() => { Host.Click(1000, 430); Host.Frame(); }));
		// (1100, 670) saves mission 1 and opens SelectLevel; (1150, 380) moves to the desert
		// select and (100, 670) back to the main menu.
		Host.Click(1100, 670);
		Assert.Equal(1, SettingsGame.GetGameMission());
		Assert.Equal("SelectLevel", Application.loadedLevelName);
		Host.Load("Select-Mission-Jungle");
		Host.Click(1150, 380);
		Assert.Equal("Select-Mission-Desert", Application.loadedLevelName);
		Host.Load("Select-Mission-Jungle");
		Host.Click(100, 670);
		Assert.Equal("Mainmenu", Application.loadedLevelName);
	}
}
