/*
 * Builds the jungle mission-select screen. Start sizes the GUI styles' fonts and content offsets
 * to the screen, resets the game status, and asks the persistent music object for menu music.
 * OnGUI draws a title label and three buttons. The mission button stores mission 1 before loading
 * the level-select scene, while next and back load other scenes directly.
 */
using UnityEngine;

public class MissionSelect1 : MonoBehaviour {
   
   public GUIStyle lblText;
   public GUIStyle levelSelect;
   public GUIStyle levelSelectLocked;
   public GUIStyle btnBack;
   public GUIStyle btnNext;
   public GUIStyle btnPrevious;
   private int MissionUnlocked;
   
   private float incX;
   private float incY;

    public GameObject MusGame;
	void  Start ()
	{
        MissionUnlocked = SettingsGame.GetMissionUnlocked();
        // Screen.width and Screen.height are ints, so these divisions truncate. At 1280 wide,
        // 1280/20 gives 64, 1280/24 gives 53 and 1280/40 gives 32.
        lblText.fontSize = Screen.width / 20;
        levelSelect.fontSize = Screen.width / 24;
        levelSelectLocked.fontSize = Screen.width / 40;
        // contentOffset is a struct property, so it is copied, edited and assigned back. Assigning
        // to a field of the returned value directly would not compile.
        Vector2 tempV2 = levelSelect.contentOffset;
        tempV2.y = Screen.height / 38;
        levelSelect.contentOffset = tempV2;

        Vector2 tempV22 = levelSelect.contentOffset;
        tempV22.x = Screen.width / 40;
        levelSelect.contentOffset = tempV22;

        Vector2 tempV3 = levelSelectLocked.contentOffset;
        tempV3.y = Screen.height / 32;
        levelSelectLocked.contentOffset = tempV3;
        incX = Screen.width / 6.8f;
        incY = Screen.width / 10.5f;

        SettingsGame.SetGameStatus(0);
        // PlayMusic(1) keeps the menu clip if it is already loaded rather than swapping it, and
        // silences everything when music is stored as off.
        GameObject.Find("__MusicGame").SendMessage("PlayMusic",1);
        GameObject.Find("__MusicGame").transform.position = GameObject.Find("Main Camera").transform.position;
    }

	void Update () {
	
    }
    
	void OnGUI()
    {
        
        GUI.Label(new Rect(0, Screen.height / 11, Screen.width, Screen.height / 11.5f), string.Empty, lblText);


        if (GUI.Button(new Rect(Screen.width - Screen.width / 7.05f, Screen.height / 2.4f, Screen.width / 7, Screen.height / 4.5f), string.Empty, btnNext))
        {
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            Application.LoadLevel("Select-Mission-Desert");
        }
       
        // SetGameMission runs before ChangeScene loads the next scene, so the choice is stored by
        // the time that scene starts.
        if (GUI.Button(new Rect(Screen.width - Screen.width / 3.9f, Screen.height / 1.14f, Screen.width / 4f ,Screen.height / 8.5f), string.Empty, levelSelect))
        {
            SettingsGame.SetGameMission(1);
            ChangeScene();
         }
        // Screen.width - Screen.width/1.005 leaves a margin of about 0.5% of the width. At 1280
        // wide, 1280 - 1273.6 gives x ≈ 6.
        if (GUI.Button(new Rect(Screen.width - Screen.width / 1.005f, Screen.height / 1.14f, Screen.width / 4f,Screen.height / 8.5f), string.Empty, btnBack))
        {
            GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
            Application.LoadLevel("Mainmenu");
        }
    }

    void ChangeScene()
    {
         SettingsGame.SetGameStatus(0);
         GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
         Application.LoadLevel("SelectLevel");
   }
}
