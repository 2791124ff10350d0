/*
 * Keeps game settings and progress as integers in PlayerPrefs, through static getter and setter
 * pairs that any script can call without an instance. Each getter supplies its own default for a
 * missing key, which is what a fresh install sees: for example, 1 for music and sound and 11 for
 * the mission 2 level. The component itself only ensures that one copy of its object survives
 * scene loads, using the same static-flag pattern as the audio objects.
 */
using UnityEngine;

public class SettingsGame : MonoBehaviour {

	/// <summary>
	/// Marks that an instance exists; copies created when a scene reloads destroy themselves in
	/// Awake.
	/// </summary>
	private static bool objCreated = false;
	void Awake()
	{
		if (!objCreated)
		{
			DontDestroyOnLoad ( gameObject );
			objCreated = true;
		}
		else
		{
			Destroy ( gameObject );
		}
	}

    /// <summary>
    /// Flags use 1 for on and 0 for off. Callers test == 1, so any other value reads as off.
    /// </summary>
    public static void SetMusicOn(int num)
    {
        PlayerPrefs.SetInt("MusicOn", num);
    }
    public static int GetMusicOn()
    {
        return PlayerPrefs.GetInt("MusicOn", 1);
    }

    public static void SetSoundOn(int num)
    {
        PlayerPrefs.SetInt("SoundOn", num);
    }

    public static int GetSoundOn()
    {
        return PlayerPrefs.GetInt("SoundOn", 1);
    }

    /// <summary>
    /// Current-level defaults are 0, 11 and 0 for missions 1 to 3. The unlocked counterparts below
    /// default to 1, 11 and 21.
    /// </summary>
    public static void SetGameLevelM1(int level)
    {
        PlayerPrefs.SetInt("GameLevelM1", level);
    }

    public static int GetGameLevelM1()
    {
        return PlayerPrefs.GetInt("GameLevelM1", 0);
    }

    public static void SetGameLevelM2(int level)
    {
        PlayerPrefs.SetInt("GameLevelM2", level);
    }

    public static int GetGameLevelM2()
    {
        return PlayerPrefs.GetInt("GameLevelM2", 11);
    }

    public static void SetGameLevelM3(int level)
    {
        PlayerPrefs.SetInt("GameLevelM3", level);
    }

    public static int GetGameLevelM3()
    {
        return PlayerPrefs.GetInt("GameLevelM3", 0);
    }

    public static void SetGameMission(int mission)
    {
        PlayerPrefs.SetInt("GameMission", mission);
    }

    public static int GetGameMission()
    {
        return PlayerPrefs.GetInt("GameMission", 0);
    }

    /// <summary>
    /// Shared across scenes. In PauseController, 2 shows the pause button and 3 the pause screen,
    /// and menus write 0 on entry.
    /// </summary>
    public static void SetGameStatus(int status)
    {
        PlayerPrefs.SetInt("GameStatus", status);
    }

    public static int GetGameStatus()
    {
        // The default is 0.
        return PlayerPrefs.GetInt("GameStatus", 0);
    }

    public static void SetMGWarningOn(int num)
    {
        PlayerPrefs.SetInt("MGWarningOn", num);
    }

    public static int GetMGWarningOn()
    {
        return PlayerPrefs.GetInt("MGWarningOn", 0);
    }

    public static void SetMGWarningEnemy(int num)
    {
        PlayerPrefs.SetInt("MGWarningEnemy", num);
    }

    public static int GetMGWarningEnemy()
    {
        return PlayerPrefs.GetInt("MGWarningEnemy", 0);
    }

    public static void SetGameLevelM1Unlocked(int level)
    {
        PlayerPrefs.SetInt("GameLevelM1Unlocked", level);
    }

    public static int GetGameLevelM1Unlocked()
    {
        return PlayerPrefs.GetInt("GameLevelM1Unlocked", 1);
    }

    public static void SetGameLevelM2Unlocked(int level)
    {
        PlayerPrefs.SetInt("GameLevelM2Unlocked", level);
    }

    public static int GetGameLevelM2Unlocked()
    {
        return PlayerPrefs.GetInt("GameLevelM2Unlocked", 11);
    }

    public static void SetGameLevelM3Unlocked(int level)
    {
        PlayerPrefs.SetInt("GameLevelM3Unlocked", level);
    }

    public static int GetGameLevelM3Unlocked()
    {
        return PlayerPrefs.GetInt("GameLevelM3Unlocked",21);
    }
    public static void SetMissionUnlocked(int mission)
    {
        PlayerPrefs.SetInt("GameMissionUnlocked", mission);
    }

    public static int GetMissionUnlocked()
    {
        // A fresh install starts with one mission unlocked.
        return PlayerPrefs.GetInt("GameMissionUnlocked",1);
    }

    public static void SetEnemyKilled(int enemy)
    {
        PlayerPrefs.SetInt("EnemyKilled", enemy);
    }

    public static int GetEnemyKilled()
    {
        return PlayerPrefs.GetInt("EnemyKilled",0);
    }

    public static void SetChangeGunbtnM1(int num)
    {
        PlayerPrefs.SetInt("ChangeGunbtnM1", num);
    }

    public static int GetChangeGunbtnM1()
    {
        return PlayerPrefs.GetInt("ChangeGunbtnM1", 0);
    }

    public static void SetChangeGunbtnM2(int num)
    {
        PlayerPrefs.SetInt("ChangeGunbtnM2", num);
    }

    public static int GetChangeGunbtnM2()
    {
        return PlayerPrefs.GetInt("ChangeGunbtnM2", 0);
    }

    public static void SetChangeGunbtnM3(int num)
    {
        PlayerPrefs.SetInt("ChangeGunbtnM3", num);
    }

    public static int GetChangeGunbtnM3()
    {
        return PlayerPrefs.GetInt("ChangeGunbtnM3", 0);
    }

    public static void SetGameScore(int score)
    {

        PlayerPrefs.SetInt("GameScore", score);
    }

    public static int GetGameScore()
    {
        // No default is given here, so PlayerPrefs returns 0 for a missing key.
        return PlayerPrefs.GetInt("GameScore");
    }

    public static void SetGameHighScore(int score)
    {
        // Keeps only the best score: a call with 1200 after 1500 was stored writes nothing.
        // Because a missing key reads 0, the first positive score is stored.
        if (GetGameHighScore() < score)
        {
            PlayerPrefs.SetInt("GameHighScore", score);
        }
    }

    public static int GetGameHighScore()
    {
        return PlayerPrefs.GetInt("GameHighScore");
    }
}
