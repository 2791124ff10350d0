using UnityEngine;

/// <summary>
/// Player side: tracks health, kills and the level's enemy total, spawns waves and draws the HUD.
/// </summary>
public class ActivityPlayer : MonoBehaviour {
	
	private int playerHealth = 100;
	
	public Color PainColor = new Color(0.75f, 0.0f, 0.0f, 0.5f); // The pain color
	
	private int missionNumber = 1;
	
	// to maintain game status
	public GameObject maintainGameState;
	
	//To handle updated state
	private int gameStatusCheck;
	
	
	private GameObject currentGun;

	private bool allowFire = true;

	// array of gameObjects for bullet hit effects
	public GameObject[] bulletHitEffects;
	
	// Determine current fire mode and reload status
	private bool isSitting;
	
	// Fading Effects for Hits
	public GameObject painFadeObj;
	
	public GameObject RainPartical;
	
	// Single or Burst fire mode
	private bool isBurst;
	
	// to track fireRate with time
	private float isZoom = -10;
	// Weapon fireRate
	public float fireRate = .5f;
	//next fire computation
	private float nextFire;

	// gun related values ... to store & instantiating from gun script
	private int bulletDamage;
	private int bulletRange;
	private int bulletTotal;
	private int bulletRemaining;
	
	private bool gunZoom;
	private bool gunZoomValue;

	private GUITexture crossHair; // Convenience cache

	public GUIStyle btnFire;
	public GUIStyle btnReload;
	public GUIStyle btnZoom;
	public GUIStyle btnZoomValue;
	
	public GUIStyle btnMoveNextL; //MoveToLeftSoldier
	public GUIStyle btnMoveNextR; //MoveToRightSoldier
	
	public GUIStyle btnChangeGun;
	
	public GUIStyle lNotInRange;
	public GUIStyle lDistance;
	public GUIStyle lBullets;
	
	public GUIStyle lHealth;
	public GUIStyle lEnemy;
	
	public GUIStyle btnSit;
	
	// Other UI
	public GameObject reloadWarning;
	
	public GameObject[] missileWarnings;
	public GameObject[] grenadeWarnings;
	
	public AudioClip reloadSound;

	public bool showMsg;
	
	// Mission text - START
	public Texture texMission;
	
	public GUIStyle wMissionSummary;
	public GUIStyle lMissionSummary;
	public GUIStyle btnStartMission;
	// Mission text - END
	
	private bool showNotInRangeLbl;

	private bool reachedAtTarget = false;
	
	private NavMeshAgent agent;
	
	public Transform[] targetDestinations;
	
	public Transform enemyGeneratePoint;
	
	public GameObject movementCamera;
	public GameObject smoothingCamera;
	
	// int variables
	
	private int enemyGeneratedCount = 0;
	private int enemyKilledCount = 0;
	private int totalEnemiesOfThisLevel = 0;
	
	public GameObject topEnemiesEncounter;
	
	private int newEnemiesGenerationDifference;
	
	private int enemyWaveCount = 0;
	int enemyWhich = 0;
	int enemyMoveTowards = 0;

	// Awake is called when the script instance
    // is being loaded.
	void Awake()
	{
		missionNumber = SettingsGame.GetGameMission();
	}

	// Use this for initialization
	void Start () {
		print("start Activity player");
		crossHair = GameObject.Find("CrossHair").guiTexture;
		windowRect = new Rect(Screen.width / 8, Screen.height / 8 , Screen.width/1.3f , Screen.height/1.4f);
		// resizing at run time the GUI
		
		lNotInRange.fontSize  = Screen.width / 28;
		// Font sizes scale with screen width: at 1280 pixels lHealth gets 58 and lEnemy 53.
		lDistance.fontSize = Screen.width / 45;
		lBullets.fontSize = Screen.width / 26;
		lHealth.fontSize = Screen.width / 22;
		lEnemy.fontSize = Screen.width / 24;
		lMissionSummary.fontSize = Screen.width / 28;
		btnStartMission.fontSize = Screen.width / 20;
		
		lEnemy.contentOffset = new Vector2((Screen.width / 24), 0);
		
		lHealth.contentOffset = new Vector2((Screen.width / 24), 0);
		lBullets.contentOffset = new Vector2((Screen.width / 28), 0);
		
		showMsg = false;
		Vector2 healthPos = lHealth.contentOffset;
		// Replaces the x offset set above, so lHealth ends at (width/10, height/32) with integer
		// division, which is (128, 22) at 1280x720.
		healthPos.x = Screen.width/10;
		lHealth.contentOffset = healthPos;
		
		Vector2 healthPos1 = lHealth.contentOffset;
		healthPos1.y = Screen.height/32;
		lHealth.contentOffset = healthPos1;
		
		Vector2 enemyPos2 = lEnemy.contentOffset;
		// lEnemy likewise ends at (width/13, height/22), which is (98, 32) at 1280x720.
		enemyPos2.x = Screen.width/13;
		lEnemy.contentOffset = enemyPos2;
		
		Vector2 enemyPos = lEnemy.contentOffset;
		enemyPos.y = Screen.height/22;
		lEnemy.contentOffset = enemyPos;
		
		if( SettingsGame.GetGameMission() == 1)
		{
			totalEnemiesOfThisLevel = GameConstants.GetGameLevelEnemies(SettingsGame.GetGameLevelM1());
			
			print("totalEnemiesOfThisLevel :" + totalEnemiesOfThisLevel);
			
			// Levels below 7 allow one enemy alive at a time, and levels 7 to 10 allow two.
			if (SettingsGame.GetGameLevelM1() < 7)
			{
				newEnemiesGenerationDifference = 1;
			}else if (7 <= SettingsGame.GetGameLevelM1() && SettingsGame.GetGameLevelM1() < 11)
			{
				newEnemiesGenerationDifference = 2;
			}
			
			if (SettingsGame.GetGameLevelM1() == 3 || SettingsGame.GetGameLevelM1() == 6
			|| SettingsGame.GetGameLevelM1() == 8 | SettingsGame.GetGameLevelM1() == 10)
			{
				RainPartical.gameObject.SetActive(true);
			}else
			{
				RainPartical.gameObject.SetActive(false);
			}
			
			if (GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("Play Mission and Level: 1 - "+SettingsGame.GetGameLevelM1());
			}
			
		}else if( SettingsGame.GetGameMission() == 2)
		{
			totalEnemiesOfThisLevel = GameConstants.GetGameLevelEnemies(SettingsGame.GetGameLevelM2());
			
			print("totalEnemiesOfThisLevel :" + totalEnemiesOfThisLevel);
			
			if (SettingsGame.GetGameLevelM2() < 17)
			{
				newEnemiesGenerationDifference = 1;
			}else if (17 <= SettingsGame.GetGameLevelM2() && SettingsGame.GetGameLevelM2() < 21)
			{
				newEnemiesGenerationDifference = 2;
			}
			
			if (GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("Play Mission and Level: 2 - "+SettingsGame.GetGameLevelM2());
			}
		}else if( SettingsGame.GetGameMission() == 3)
		{
			totalEnemiesOfThisLevel = GameConstants.GetGameLevelEnemies(SettingsGame.GetGameLevelM3());
			
			print("totalEnemiesOfThisLevel :" + totalEnemiesOfThisLevel);
			
			if (SettingsGame.GetGameLevelM3() < 27)
			{
				newEnemiesGenerationDifference = 1;
			}else if (27 <= SettingsGame.GetGameLevelM3() && SettingsGame.GetGameLevelM3() < 31)
			{
				newEnemiesGenerationDifference = 2;
			}
			
			if (GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("Play Mission and Level: 3 - "+SettingsGame.GetGameLevelM3());
			}
		}
		
		GenerateOpponentEnemies();
		
		// intial check after instantiating enemies
		maintainGameState.GetComponent<PauseController>().ChangeGameStatus(2);
	}

	public void ChangeGameStatus(int num)
	{
		gameStatusCheck = num;
	}

	public void DecreaseHealth(int damage)
	{
		// the total player health
		
		if (damage > -1 )
		{
			if (playerHealth > 0)
			{
				// A damage of 0 still costs one health point, and every hit while alive shows the
				// pain fade.
				if (damage == 0)
				{
					playerHealth --;
				}else
				{
					playerHealth -= damage;
				}
				
				GameObject painFade = Instantiate (painFadeObj) as GameObject;
				painFade.GetComponent<PainFade>().FadeIn(PainColor, .75f);
			}else
			{
				playerHealth = 0;
			}
			
			// At zero health the status becomes 5 and GameOver loads at once.
			if (playerHealth <= 0)
			{
				SettingsGame.SetGameStatus(5);
				maintainGameState.GetComponent<PauseController>().ChangeGameStatus(5);
				
				PlayerDeath();
			}
		}else if (damage < 0 && playerHealth > 0)
		{
			// again Enable the camera to track player
			maintainGameState.GetComponent<PauseController>().ChangeGameStatus(5);
		}
		
		// The health label turns red below 25.
		if (playerHealth < 25)
		{
			lHealth.normal.textColor = Color.red;
		}else
		{
			lHealth.normal.textColor = Color.green;
		}
	}
	
	// To check all the weapon components connected for the current gun
	private void CheckActiveGun()
	{
			
	}
	
	// After reload player update the current gun values & change the sitting back to false
	public void PlayerStandAfterReload()
	{
		isSitting = false;
		if (isBurst)
		{
			allowFire = true;
		}
	}
	
	// To manage the UI and in-Game buttons
	void OnGUI()
	{
		// Status 8 freezes time and shows the locked-weapon dialog. Its Cancel button restores
		// status 2 and a time scale of 1.
		if (gameStatusCheck == 8)
		{
			Time.timeScale = 0;
			windowRect = GUI.Window(0, windowRect, DialogWindow, texMission, wMissionSummary);
		}
		
		if (gameStatusCheck == 2)
    	{
			// Player and enemy counts here.
			
			//show health here
			GUI.Label(new Rect(Screen.width - Screen.width/1.2f, Screen.height/15f, Screen.width/5.2f, Screen.height / 7), "" + playerHealth.ToString(), lHealth);
			// The labels start at width minus width/1.2 and width minus width/1.7, which is 200
			// and 494 at a width of 1200.
			GUI.Label(new Rect(Screen.width - Screen.width/1.7f, Screen.height/18f, Screen.width/5.2f, Screen.height / 7), "" + enemyKilledCount + " / " + totalEnemiesOfThisLevel, lEnemy);
		}
	}
	
	private Rect windowRect;
	
	// Mission Summary Screen here
	void DialogWindow(int windowID)
	{
		GUI.Label(new Rect(windowRect.width / 20.2f, windowRect.height / 4.5f, windowRect.width, windowRect.height / 6f), "The Assault Rifle is currently locked.", lMissionSummary);
		GUI.Label(new Rect(windowRect.width / 20.2f, windowRect.height / 2.8f, windowRect.width, windowRect.height / 6f), "Complete Level 6 to unlock it.", lMissionSummary);
		
		if (GUI.Button(new Rect(windowRect.width / 2.7f, windowRect.height / 1.5f, windowRect.width / 3f, windowRect.height/ 6), "Cancel", btnStartMission))
		{
			maintainGameState.GetComponent<PauseController>().ChangeGameStatus(2);
			Time.timeScale = 1;
		}
	}
	
	void FixedUpdate()
	{
	}
	
	// Update is called for every frame
	void Update () {
	}
	
	private int targetDestinationCount = 1; // to used to target (1) the sentry is located on (0)
	
	// To move to next target in quick battle
	public bool genEnemy = true;
	
	private void MoveToNextTarget()
	{
		// The warnings stay hidden while walking, and AfterSmoothCameraMovement shows them again.
		gameObject.GetComponent<NavMeshAgent>().enabled = true;
		
		reloadWarning.renderer.enabled = false;
		
		missileWarnings[0].renderer.enabled = false;
		missileWarnings[1].renderer.enabled = false;
		
		grenadeWarnings[0].guiTexture.enabled = false;
		grenadeWarnings[1].guiTexture.enabled = false;
		
		agent = transform.GetComponent<NavMeshAgent>();
				
		if (agent == null)
		{
			print("PlayerSoldier NavMeshAgent is Null, assign again: ");
			agent = transform.GetComponent<NavMeshAgent>();
		}
		
		agent.SetDestination(targetDestinations[targetDestinationCount].position);
		
		reachedAtTarget = false;
	}
	
	// The Enemy reached at Target, init the shooting here
	private void SoldierReachedAtTarget()
	{
		// At the first or last destination the player faces 14 units left or right of the spawn
		// point on x, instead of straight at it.
		if (targetDestinationCount == 0)
		{
			Vector3 t = enemyGeneratePoint.transform.position;
			t.x -= 14;
			transform.LookAt(t);
		}else if (targetDestinationCount == targetDestinations.Length - 1)
		{
			Vector3 t = enemyGeneratePoint.transform.position;
			t.x += 14;
			transform.LookAt(t);
		}else
		{
			transform.LookAt(enemyGeneratePoint.transform);
		}
	}
	
	public void AfterSmoothCameraMovement()
	{
		//Set status flg true : 2
		
		maintainGameState.GetComponent<PauseController>().ChangeGameStatus(2);
		
		// The agent is stopped here and disabled below, so only the CharacterController moves the
		// player. The y position is forced to 1.5.
		agent.Stop();
		reloadWarning.renderer.enabled = true;
		
		missileWarnings[0].renderer.enabled = true;
		missileWarnings[1].renderer.enabled = true;
		
		grenadeWarnings[0].guiTexture.enabled = true;
		grenadeWarnings[1].guiTexture.enabled = true;
		
		isSitting = false;
		
		crossHair.enabled = true;
		
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, 1.5f, gameObject.transform.position.z);
		
		gameObject.GetComponent<CharacterController>().enabled = true;
		
		crossHair.enabled = true;
		
		// to get the control to player
		gameObject.GetComponent<NavMeshAgent>().enabled = false;
		
		gunZoom = false;
		gunZoomValue = false;
		reachedAtTarget = false;
		gameObject.GetComponent<AnimTriggers>().enabled = false;
		
		if (targetDestinationCount == 0)
		{
			Vector3 t = enemyGeneratePoint.transform.position;
			t.x -= 14;
			transform.LookAt(t);
		}else if (targetDestinationCount == targetDestinations.Length - 1)
		{
			Vector3 t = enemyGeneratePoint.transform.position;
			t.x += 14;
			transform.LookAt(t);
		}else
		{
			transform.LookAt(enemyGeneratePoint.transform);
		}
	}
	
	// This function will be called when the NavMeshAgent reached at target
	private void OnTriggerEnter (Collider col)
    {
        // This only marks arrival, so the trigger tagged TargetDestination must sit at the
        // destination.
        if (col.gameObject.tag == "TargetDestination")
        {
			reachedAtTarget = true;
		}
   	}
	
	public void EnemyKilled()
	{
		enemyKilledCount ++;
		
		// The round ends only when every enemy of the level has been generated and killed. Status
		// 4 then loads GameOver after one second through PlayerDeath.
		if (enemyGeneratedCount == totalEnemiesOfThisLevel)
		{
			if (enemyKilledCount == enemyGeneratedCount)
			{
				maintainGameState.GetComponent<PauseController>().ChangeGameStatus(4);
				Invoke("PlayerDeath", 1);
			}
		}
	}
	
	private void PlayerDeath()
	{
		Application.LoadLevel("GameOver");
	}
	
	// Generate new enemies here
	public void GenerateOpponentEnemies()
	{
		print("invoke GenerateOpponentEnemies enemyGeneratedCount:" + enemyGeneratedCount );
		
		if (enemyGeneratedCount < totalEnemiesOfThisLevel)
		{
			print("calling GenerateOpponentEnemies + enemyKilledCount : "+enemyKilledCount+" : "+newEnemiesGenerationDifference);
			
			// Spawns only while fewer than newEnemiesGenerationDifference enemies are alive,
			// counted as generated minus killed.
			if (enemyGeneratedCount - enemyKilledCount < newEnemiesGenerationDifference)
			{
				if (genEnemy)
				{
					enemyWaveCount ++;
					// enemyWhich alternates 1, 2, 1, 2, and mission 1 level 1, mission 2 level 11
					// and mission 3 level 21 use only type 1. Every fifth wave is type 3, and the
					// next increment makes it 4, which resets to 1.
					enemyWhich ++;
					
					if( SettingsGame.GetGameMission() == 1)
					{
						if (SettingsGame.GetGameLevelM1() == 1)
						{
							enemyWhich = 1;
						}else if (enemyWhich < 1 || enemyWhich > 2 )
						{
							enemyWhich = 1;
						}
					}else if( SettingsGame.GetGameMission() == 2)
					{
						if (SettingsGame.GetGameLevelM2() == 11)
						{
							enemyWhich = 1;
						}else if (enemyWhich < 1 || enemyWhich > 2 )
						{
							enemyWhich = 1;
						}
					}else if( SettingsGame.GetGameMission() == 3)
					{
						if (SettingsGame.GetGameLevelM3() == 21)
						{
							enemyWhich = 1;
						}else if (enemyWhich < 1 || enemyWhich > 2 )
						{
							enemyWhich = 1;
						}
					}
					
					if (enemyWaveCount == 5)
					{
						enemyWaveCount = 0;
						enemyWhich = 3;
						
						// The encounter banner shows for 9 seconds, except in mission 3.
						if (missionNumber != 3)
						{
							topEnemiesEncounter.SetActive(true);
							Invoke("EnemyEncounterDisable", 9);
						}else if (missionNumber == 3)
						{
							topEnemiesEncounter.SetActive(false);
						}
					}
					
					GenerateThisEnemy();
				}
			}
		}
	}
	
	/// <summary>
	/// This reschedules itself every half second before the switch, so one wave spawns a run of
	/// points. The run stops when enemyMoveTowards reaches the top of its type's range and the CancelInvoke
	/// in the same call removes the pending one. Starting in range, type 1 spawns at 0, 1, 2, type
	/// 2 at 3, 4, 5, type 3 at 6, 7, 8 and type 4 at 9, 10. Type 5 and default spawn once.
	/// </summary>
	private void GenerateThisEnemy()
	{
		print("GenerateThisEnemy-Before Which: "+ enemyWhich+"    MoveTowards: " +enemyMoveTowards);
		
		Invoke("GenerateThisEnemy" , .5f);
		
		switch(enemyWhich)
		{
			case 1:
			{
				// enemyMoveTowards carries over between waves and is reset only when it is outside the
				// range, so a type 1 run starting at 1 spawns only at 1 and 2.
				if (enemyMoveTowards < 0 || enemyMoveTowards > 2)
				{
					enemyMoveTowards = 0;
				}else if (enemyMoveTowards >= 2)
				{
					CancelInvoke("GenerateThisEnemy");
				}
				break;
			}
			case 2:
			{
				if (enemyMoveTowards < 3 || enemyMoveTowards > 5)
				{
					enemyMoveTowards = 3;
				}else if (enemyMoveTowards >= 5)
				{
					CancelInvoke("GenerateThisEnemy");
				}
				break;
			}
			case 3:
			{
				if (enemyMoveTowards < 6 || enemyMoveTowards > 8)
				{
					enemyMoveTowards = 6;
				}else if (enemyMoveTowards >= 8)
				{
					CancelInvoke("GenerateThisEnemy");
				}
				break;
			}
			case 4:
			{
				if (enemyMoveTowards < 9 || enemyMoveTowards > 10)
				{
					enemyMoveTowards = 9;
				}else if (enemyMoveTowards >= 10)
				{
					CancelInvoke("GenerateThisEnemy");
				}
				break;
			}
			case 5:
			{
				if (enemyMoveTowards != 9)
				{
					enemyMoveTowards = 9;
				}
				CancelInvoke("GenerateThisEnemy");
				break;
			}
			default:
			{
				if (enemyMoveTowards < 0 || enemyMoveTowards > 2)
				{
					enemyMoveTowards = 0;
				}
				CancelInvoke("GenerateThisEnemy");
				break;
			}
		}
		
		// Spawns only up to the level's total, so the check in EnemyKilled can be met.
		if (enemyGeneratedCount < totalEnemiesOfThisLevel)
		{
			enemyGeneratePoint.GetComponent<GenerateEnemies>().GenerateEnemyAt(enemyWhich, enemyMoveTowards); // Dont use Random.Range(0, 11)
			// Counts each spawned enemy, not each wave.
			enemyGeneratedCount ++;
		}
		enemyMoveTowards ++;
	}
	
	private void PlayerIsSittingForLongTime(int num)
	{
		// num 2 spawns type 4 at points 9 and 10, and any other value spawns a single type 5 at
		// point 9.
		switch(num)
		{
			case 1:
			{
				enemyWhich = 5;
				GenerateThisEnemy();
				break;
			}
			case 2:
			{
				enemyWhich = 4;
				GenerateThisEnemy();
				break;
			}
			default:
			{
				enemyWhich = 5;
				GenerateThisEnemy();
				break;
			}
		}
	}
	
	// to disable the enemy user encounter screen
	void EnemyEncounterDisable()
	{
		topEnemiesEncounter.SetActive(false);
	}
	
	// To disable the grenade warning onplayer sitting
	public void DisableGrenadeWarnings()
	{
		// Hides both grenade warnings after seven seconds.
		Invoke("GrenadeWarningDisabled", 7);
	}
	
	void GrenadeWarningDisabled()
	{
		grenadeWarnings[0].SetActive(false);
		grenadeWarnings[1].SetActive(false);
	}
}
