/*
 * Runs the in-game pause flow, keyed on an integer game status. ChangeGameStatus stores the status
 * in SettingsGame and forwards it to the object tagged Player. OnGUI shows a pause button at
 * status 2, and at status 3 a pause screen with resume, replay and main-menu buttons. Pausing sets
 * Time.timeScale to 0, and each button that leaves the pause screen sets it back to 1. Status
 * changes reach this object by SendMessage from the buttons, the Android back key and application
 * pause.
 */
using UnityEngine;

public class PauseController : MonoBehaviour
{
    public GUIStyle btnPause;
    public GUIStyle btnResume;
    public GUIStyle btnReplay;
    public GUIStyle btnMainmenu;
    public Texture bgPause;
    /// <summary>
    /// Local copy of the status that OnGUI branches on; only 2 and 3 draw anything.
    /// </summary>
    public int gameStatusCheck;

    void  Start()
    {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		// Sound is forced on at the start of this scene, overriding the menu toggle.
		SettingsGame.SetSoundOn (1);
        GameObject.Find("__MusicGame").transform.position = GameObject.Find("FPSCamera").transform.position;
        GameObject.Find("__SoundsGame").transform.position = GameObject.Find("FPSCamera").transform.position;
        // 3 selects the layered gameplay tracks on the persistent music object.
        GameObject.Find("__MusicGame").SendMessage("PlayMusic",3);
    }
    public void  ChangeGameStatus(int num)
    {
        // This reads the stored status before SetGameStatus below overwrites it, so time resumes only when
        // the previous status was 1.
        if (SettingsGame.GetGameStatus() == 1&& SettingsGame.GetGameStatus() != 2&& SettingsGame.GetGameStatus() != 7)
        {
            Time.timeScale = 1;
        }
        gameStatusCheck = num;
        SettingsGame.SetGameStatus(gameStatusCheck);
        // An object tagged Player must exist in the scene when this runs; it receives the same
        // number by name.
        GameObject.FindGameObjectWithTag("Player").SendMessage("ChangeGameStatus", gameStatusCheck);
        
    }
    void  OnGUI()
    {
        if (gameStatusCheck == 2)
        {
            // The height uses Screen.width so the button stays square. At 1280 wide it is 85x85,
            // placed at x = 26.
            if (GUI.Button(new Rect(Screen.width / 48, Screen.height / 14, Screen.width / 15, Screen.width / 15), string.Empty, btnPause))
            {
                print("Paused clicked");
                // SendMessage is synchronous, so time is already frozen when the Player object
                // receives status 3. OnGUI keeps running because GUI events do not depend on
                // timeScale.
                Time.timeScale = 0;
                gameObject.SendMessage("ChangeGameStatus", 3);
                GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
				HZInterstitialAd.show("default");

			}
        }
        else if (gameStatusCheck == 3)
        {
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bgPause);

			if (GUI.Button(new Rect(Screen.width / 1.295f - Screen.width / 10, Screen.height / 2.9f, Screen.width / 6, Screen.width / 6), string.Empty, btnResume))
            {
                print("Resume clicked");
                Time.timeScale = 1;
                gameObject.SendMessage("ChangeGameStatus", 2);
                GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            }
            if (GUI.Button(new Rect(Screen.width / 2.4f, Screen.height / 2.9f, Screen.width / 6, Screen.width / 6), string.Empty, btnReplay))
            {
                print("Replay clicked");
                Time.timeScale = 1;

                // Rewrites the active mission's level with its own value; for mission 2 with
                // nothing stored, this writes 11. Missions other than 1 to 3 skip this step.
                if (SettingsGame.GetGameMission() == 1)
                {
                    SettingsGame.SetGameLevelM1(SettingsGame.GetGameLevelM1());
                }

                else if (SettingsGame.GetGameMission() == 2)
                {
                    SettingsGame.SetGameLevelM2(SettingsGame.GetGameLevelM2());
                }

                else if (SettingsGame.GetGameMission() == 3)
                {
                    SettingsGame.SetGameLevelM3(SettingsGame.GetGameLevelM3());
                }
			
				GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
				
				GameObject.Find("FadeInOut").SendMessage("FadeOut");
                // Resets the stored status so it no longer reads 3 when the Loading scene starts.
                SettingsGame.SetGameStatus(0);
				Application.LoadLevel("Loading");
			}
            // x is width/15 + width/10; at 1280 wide that is 85 + 128 = 213.
            if (GUI.Button(new Rect(Screen.width / 15 + Screen.width / 10, Screen.height / 2.9f, Screen.width / 6, Screen.width / 6), string.Empty, btnMainmenu))
            {
                print("Mainmenu clicked");
                Time.timeScale = 1;
                GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
				
				GameObject.Find("FadeInOut").SendMessage("FadeOut");
				Application.LoadLevel("SelectLevel");
            }
        }
    }
	
	
	void Update ()
	{
		if(Application.platform ==RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			print("Back clicked-Pause");
			// The Android back key pauses through the same path as the pause button, but without
			// the click sound or the ad.
			Time.timeScale = 0;			
			gameObject.SendMessage("ChangeGameStatus", 3);
			return;
		}
	}

	/// <summary>
	/// pauseStatus is not read, so both going to the background and returning freeze time and open
	/// the pause screen; the player resumes by hand.
	/// </summary>
	void OnApplicationPause (bool pauseStatus)
	{
		Time.timeScale = 0;			
		gameObject.SendMessage("ChangeGameStatus", 3);
	}
	
}
