/*
 * Checks the game's music, sound effects and saved settings by sending messages to the audio
 * objects and calling the SettingsGame getters and setters, reading results from the AudioSource
 * fields, the printed output and PlayerPrefs. Each test starts from the cleared, booted state the
 * GameTest constructor leaves.
 */
using UnityEngine;
using Xunit;

public class AudioSettingsTests : GameTest
{
	[Fact]
	public void MusicPlaysEachTrackAndOnlyStopsWhileOff()
	{
		GameObject musicGame = Find("__MusicGame");
		// The asserts rely on the order GetComponents returns: the first source carries the main
		// track, the second a quiet extra layer.
		AudioSource[] music = musicGame.GetComponents<AudioSource>();
		musicGame.SendMessage("PlayMusic", 3);
		// Track 3 plays two clips at once, bgGamePlay at full volume and bgGamePlay2 at 0.05.
		Assert.Equal(("bgGamePlay", 1f, true), (music[0].clip.name, music[0].volume, music[0].isPlaying));
		Assert.Equal(("bgGamePlay2", 0.05f, true), (music[1].clip.name, music[1].volume, music[1].isPlaying));
		musicGame.SendMessage("PlayMusic", 4);
		// Track 4 swaps the first source to bgGameOver and stops the second layer.
		Assert.Equal(("bgGameOver", true, false), (music[0].clip.name, music[0].isPlaying, music[1].isPlaying));
		SettingsGame.SetMusicOn(0);
		// With music off, asking for track 1 neither changes the loaded clip nor starts it, so
		// bgGameOver stays in place, stopped.
		musicGame.SendMessage("PlayMusic", 1);
		Assert.Equal(("bgGameOver", false), (music[0].clip.name, music[0].isPlaying));

		// a copy, such as one placed in another scene, goes
		UnityEngine.Object.Instantiate(musicGame);
		// The StartsWith match also counts the copy's "(Clone)" name, so after one frame only one
		// music object of either name is still active.
		Host.Frame();
		Assert.Single(Host.Active(), o => o.name.StartsWith("__MusicGame"));
	}

	[Fact]
	public void SoundEffectsPlayOneAtATimeAndNotWhileOff()
	{
		GameObject sounds = Find("__SoundsGame");
		// The win sound prints at once; a voice message sent right after prints nothing because
		// the first sound is still running.
		Assert.Contains("plays win", During(() => sounds.SendMessage("ResultSound", 1)));
		Assert.DoesNotContain("plays", During(() => sounds.SendMessage("VoiceMsg", 2)));
		Host.Run(1.1f);
		// After 1.1 s the same voice message plays letsFight.
		Assert.Contains("plays letsFight", During(() => sounds.SendMessage("VoiceMsg", 2)));
		Host.Run(1.1f);
		SettingsGame.SetSoundOn(0);
		// With sound off, neither a button click nor a hit prints any "plays" line.
		Assert.DoesNotContain("plays", During(() => { sounds.SendMessage("PlayButtonClickSound"); sounds.SendMessage("PlayObjectHitSound", Vector3.zero); }));
	}

	[Fact]
	public void SettingsReadBackWithTheirDefaults()
	{
		// Each key has a static "Get" + key and "Set" + key method on SettingsGame, found by name
		// through reflection.
		var defaults = new (string key, int value)[] { ("MusicOn", 1), ("SoundOn", 1), ("GameLevelM1", 0), ("GameLevelM2", 11), ("GameLevelM3", 0),
			("GameMission", 0), ("GameStatus", 0), ("MGWarningOn", 0), ("MGWarningEnemy", 0), ("GameLevelM1Unlocked", 1), ("GameLevelM2Unlocked", 11),
			("GameLevelM3Unlocked", 21), ("MissionUnlocked", 1), ("EnemyKilled", 0), ("ChangeGunbtnM1", 0), ("ChangeGunbtnM2", 0), ("ChangeGunbtnM3", 0),
			("GameScore", 0), ("GameHighScore", 0) };
		PlayerPrefs.DeleteAll();
		for (int i = 0; i < defaults.Length; i++)
		{
			// Comparing (key, value) pairs makes a failure name the key. Each setter then writes
			// 40 + i, a distinct value per key, so MusicOn gets 40 and SoundOn 41; a setter
			// writing another key's slot would show up in the second loop.
			Assert.Equal(defaults[i], (defaults[i].key, Get(defaults[i].key)));
			typeof(SettingsGame).GetMethod("Set" + defaults[i].key).Invoke(null, new object[] { 40 + i });
		}
		for (int i = 0; i < defaults.Length; i++)
			Assert.Equal((defaults[i].key, 40 + i), (defaults[i].key, Get(defaults[i].key)));

		// GameHighScore holds 58 from the loop; 120 replaces it, 90 is ignored as lower, and 150
		// replaces 120.
		SettingsGame.SetGameHighScore(120);
		SettingsGame.SetGameHighScore(90);
		Assert.Equal(120, SettingsGame.GetGameHighScore());
		SettingsGame.SetGameHighScore(150);
		Assert.Equal(150, SettingsGame.GetGameHighScore());
	}

	/// <summary>
	/// Calls the static parameterless getter named "Get" + key and unboxes its result as int.
	/// </summary>
	static int Get(string key)
	{
		return (int)typeof(SettingsGame).GetMethod("Get" + key).Invoke(null, null);
	}
}
