/*
 * Draws the main menu with immediate-mode GUI buttons and toggles, each placed as a fraction of
 * the current screen size. Start resets the stored game status to 0 and moves the persistent music
 * and sound objects onto the camera. It also loads both toggle states from stored settings and
 * asks a scene object to show an interstitial. Each click first asks the persistent sound object
 * for a click sound. Toggle changes are written back through SettingsGame; for music, the music
 * object is also told to switch, via SendMessage by method name. On Android the back key quits.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
   private SettingsGame settingsGO;
   
   public GUIStyle btnStart;
   public GUIStyle btnRateUs;
   public GUIStyle btnMoreGames;
   public GUIStyle btnExit;
   private float guiAlpha = 0;
   public GUIStyle lblText, lblText2, lblText3;
   public GUIStyle btnMusic,btnSound;
   /// <summary>
   /// Mirrors the stored setting. OnGUI compares each frame's toggle result against it, so settings
   /// are written only on the frame the user actually flips the toggle.
   /// </summary>
   private bool isMusicOn  =  true;
   private bool isSoundOn = true;
   private float n1 = 2;
   private float n2 = 4;

   private float w;
   private float h;
  
	void  Start ()
	{
        SettingsGame.SetGameStatus(0);
        w = Screen.width;
        h = Screen.height;
        // The music and sound objects survive scene loads, so each scene moves them onto the
        // camera it uses.
        GameObject.Find("__MusicGame").transform.position = GameObject.Find("Main Camera").transform.position;
        GameObject.Find("__SoundsGame").transform.position = GameObject.Find("Main Camera").transform.position;

        // Stored flags use 1 for on, and anything else counts as off. A missing key reads as 1, so
        // a fresh install starts with both on.
        isMusicOn = SettingsGame.GetMusicOn() == 1;
        isSoundOn = SettingsGame.GetSoundOn() == 1;
              
        GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
        
        if(GoogleAnalytics.instance)
        {
			GoogleAnalytics.instance.LogScreen("Main Menu");
        }
	}
  
	void Update ()
	{
		// Escape maps to the Android back button. The platform check keeps the key inert
		// everywhere else.
		if(Application.platform ==RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
			Application.Quit();
			return;
		}
	}

	void OnGUI()
    {

       
		// Rects are fractions of the screen. On 1920x1080 this button starts at x = 1920/1.38 ≈
		// 1391 and y = 1080 - 1080/2.18 ≈ 585, and is about 505x148. The empty text leaves all
		// visuals to the style.
		if (GUI.Button(new Rect(Screen.width / 1.38f, Screen.height - Screen.height / 2.18f, Screen.width / 3.8f, Screen.height / 7.3f), string.Empty, btnStart))
		{
		    GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");          
			Application.LoadLevel("Select-Mission-Jungle");        
		}

		if (GUI.Button(new Rect(Screen.width / 1.46f, Screen.height - Screen.height / 5.3f, Screen.width / 4f, Screen.height / 7.7f), string.Empty, btnRateUs))
		{
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                if (Application.platform == RuntimePlatform.Android)
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.belderix.modern.sniper.shooting.commando3d");
                }

                else
                {                  
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.belderix.modern.sniper.shooting.commando3d");
                }
   
		}
		if (GUI.Button(new Rect(Screen.width / 1.42f, Screen.height - Screen.height / 3.2f, Screen.width / 4f, Screen.height / 7.7f), string.Empty, btnMoreGames))
		{
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
                   if (Application.platform == RuntimePlatform.Android)
                    {
                        Application.OpenURL("https://play.google.com/store/apps/developer?id=Belderix+Studios+%26+Games");
					}

					else
				    {                  
                        Application.OpenURL("https://play.google.com/store/apps/developer?id=Belderix+Studios+%26+Games");
				    } 
		}

		// GUI.Toggle returns the possibly flipped state every frame. Comparing it with isMusicOn
		// isolates the single frame in which the user clicked.
		bool musicOn =
		GUI.Toggle(new Rect(Screen.width - Screen.width/1.88f, Screen.height - Screen.height/5.1f, Screen.width/11f, Screen.height/7f), isMusicOn,string.Empty,btnMusic);   
		if (musicOn != isMusicOn)
		{   
			if (musicOn == true)
			{
                SettingsGame.SetMusicOn(1);
                // SendMessage resolves the method by name at runtime, so renaming ToggleMusic on
                // the receiver breaks this without a compile error.
                GameObject.Find("__MusicGame").SendMessage("ToggleMusic", true);
                GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            }
			else
			{
			    SettingsGame.SetMusicOn(0);
                GameObject.Find("__MusicGame").SendMessage("ToggleMusic", false);
                GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
		    }	
			isMusicOn = musicOn;
		}	

		// The sound toggle only stores the flag. The sound object reads it on every play request,
		// so no message is needed to apply it.
		bool soundOn =
		GUI.Toggle(new Rect(Screen.width - Screen.width/1.58f, Screen.height - Screen.height/5.1f, Screen.width/11f, Screen.height/7f), isSoundOn,string.Empty,btnSound);  
		if (soundOn != isSoundOn)
		{
			if(soundOn == true)
			{
                SettingsGame.SetSoundOn(1);
                GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            }
			else
			{
			    // SetSoundOn runs before the click is requested. Turning sound off therefore plays
			    // no click, while turning it on plays one.
			    SettingsGame.SetSoundOn(0);
                GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
		    }	
			isSoundOn = soundOn;
		}	
	}
}
