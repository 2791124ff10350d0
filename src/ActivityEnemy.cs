/*
 * Drives one enemy soldier. It walks between cover points with a NavMeshAgent, and once it stops
 * it faces the player and repeatedly triggers a shoot animation. enemyStatus holds the shared
 * state: 0 while moving and 1 while in cover. Strength 3 enemies start in cover and are pinned
 * every frame to the position given to EnemyFixedPosition. Strengths 1 and 2 pick a new random
 * cover point every 50 seconds. Raycast shots damage the player or spawn surface impact effects.
 * At zero health the enemy reports the kill to the player's ActivityPlayer and schedules its own
 * removal.
 */
using UnityEngine;

public class ActivityEnemy : MonoBehaviour {
	
	public ActivityPlayer ap;
	
	/// <summary>
	/// Once false it is never set back, so DecreaseHealth, MoveToNextTarget and Update stop acting
	/// on a dead enemy.
	/// </summary>
	private bool isAlive = true;
	
	private NavMeshAgent agent;
	
	private Animator anim;
	
	/// <summary>
	/// Damage is an int and is divided before it is subtracted, so it truncates: damage 5 on
	/// strength 2 removes 5/4 = 1.
	/// </summary>
	private float enemyHealth = 100;
	
	private GameObject playerTarget;
	
	public GameObject enemyShootingPoint;
	
	public GameObject enemyHealthBar;
	
	private Vector3 enemyPosition;
	
	/// <summary>
	/// Index into targetDestinations. Strength 1 picks from 0 to 2 and strength 2 from 3 to 5, so
	/// strength 2 needs at least six destinations.
	/// </summary>
	private int targetDestinationCount;
	
	public Transform[] targetDestinations;
	
	public int enemyStrength = 1;
	
	/// <summary>
	/// Set only after the agent has moved faster than 0.3, so the standstill before the agent
	/// starts moving is not taken as arrival.
	/// </summary>
	private bool reachedAtTarget = false;
	
	private int enemyStatus;
	
	public GameObject weapons;
	
	public GameObject[] bulletHitEffects;
	
	public GameObject headShotText;
	
	public GameObject headCol;
	
	public GameObject bodyCol;
	
	public int enemyNumber;
	
	public GameObject arrow;
	
	public GameObject grenade;
	
	public GameObject grenadeThrowPosition;
	
	public GameObject[] grenadeWarnings;
	
	/// <summary>
	/// In mission 3, Update skips the Speed animator value and Disable leaves the arrow visible.
	/// </summary>
	private int missionNumber = 1;

	public void EnemyFixedPosition(Vector3 v3)
	{
		enemyPosition = v3;
	}
	
	// Sets the index in targetDestinations of the next cover point
    public int TargetDestinationCount {
		set { targetDestinationCount = value; }
    }
	
	// Initialize
	void Awake()
	{
		missionNumber = SettingsGame.GetGameMission();
	}
	
	// set the EnemyNumber value
    public int EnemyNumber {
		set { enemyNumber = value; }
    }
	// Initialize
	void Start () {
		
		agent = transform.GetComponent<NavMeshAgent>();
		
		anim = transform.GetComponent<Animator>();
		
		if (agent == null)
		{
			print("Enemy NavMeshAgent is Null");
		}
		if (anim == null)
		{
			print("Enemy Animator is Null");
		}
	
		playerTarget = GameObject.FindGameObjectWithTag("Player").transform.Find("SentryTarget").gameObject;
		
		// Strength 3 goes straight into cover and shooting. Both other branches start moving.
		if( enemyStrength == 3)
		{
			SoldierReachedAtTarget();
		}else if (enemyStrength == 2)
		{
			MoveToNextTarget();
		}else
		{
			MoveToNextTarget();
		}
	}
	
	// Decrease the enemy health and kill if its health reaches negative
	public void DecreaseHealth(int damage)
	{
		if (isAlive )
		{
			if (damage <= 0)
			{
				// Zero or negative damage removes all remaining health, which kills at once.
				enemyHealth -= enemyHealth;
			}else if (enemyStrength == 3)
			{
				// For damage 40, strength 3 loses 20, strength 2 loses 10 and others lose 40.
				enemyHealth -= damage/2;
			}else if (enemyStrength == 2)
			{
				enemyHealth -= damage/4;
			}else
			{
				enemyHealth -= damage;
			}
			if(enemyHealth <= 0)
			{
				isAlive = false;
				anim.SetBool("Die", true);
				// Ends the self-rescheduling shooting chain so a dead enemy stops animating shots.
				CancelInvoke("PerformShooting");
				if(agent.enabled)
				{
					agent.Stop();
				}
				
				GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<ActivityPlayer>().EnemyKilled();
				GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<ActivityPlayer>().GenerateOpponentEnemies();
				
				// Waits 4 seconds before removal so the death animation can play.
				DestroyObject objDest = gameObject.AddComponent<DestroyObject>();
				objDest.destroyAfter = 4;
				objDest.auto = true;
			}
		}
	}
	
	// move The Enemy To the next target point
	private void MoveToNextTarget()
	{
		if (isAlive)
		{
			// Only strengths 1 and 2 move, so a strength 3 enemy does nothing here and the empty
			// branch below never runs.
			if (enemyStrength == 1 || enemyStrength == 2)
			{
				enemyStatus = 0;
				CancelInvoke("PerformShooting");
				weapons.SetActive(true);
				
				// Clears the global warning flags only if they belong to this enemy.
				if( SettingsGame.GetMGWarningEnemy() == enemyNumber )
				{
					SettingsGame.SetMGWarningOn(0);	
					SettingsGame.SetMGWarningEnemy(0);	
				}
				
				// Re-enables the components that SoldierReachedAtTarget disabled in cover.
				gameObject.GetComponent<CharacterController>().enabled = true;
				gameObject.GetComponent<AnimTriggers>().enabled = true;
				gameObject.GetComponent<NavMeshAgent>().enabled = true;
			
				if (anim == null)
				{
					print("Soldier Animator is Null, assign again: ");
					anim = transform.GetComponent<Animator>();
				}
				agent = transform.GetComponent<NavMeshAgent>();
				
				if (agent == null)
				{
					print("PlayerSoldier NavMeshAgent is Null, assign again: ");
					agent = transform.GetComponent<NavMeshAgent>();
				}
				
				// Moves to the current index, then replaces the index with a different one for the
				// next call.
				agent.SetDestination(targetDestinations[targetDestinationCount].position);
				
				reachedAtTarget = false;
				
				if (enemyStrength == 3)
				{
					
				}else if (enemyStrength == 2)
				{
					// Random.Range with ints excludes max, so this picks 3, 4 or 5.
					targetDestinationCount = ReturnRandomNumberInRange(3,6, targetDestinationCount);
				}else
				{
					targetDestinationCount = ReturnRandomNumberInRange(0,3, targetDestinationCount);
				}
				// Each call schedules the next, so the enemy leaves cover every 50 seconds while
				// alive, because reaching cover does not cancel this.
				Invoke("MoveToNextTarget", 50); 
			}
		}
	}
	
	// getting RandomNumberWith out using the current
	private int ReturnRandomNumberInRange(int min, int max, int current)
	{
		int num = current;
		int count = 0; //to check the 10 random number generation only
		
		while(num == current && count < 10)
		{
			num = Random.Range(min,max);
			count++;
		}
			
		// if the number is still the current one after 10 tries
		if (num == current && count == 10)
		{
			// Fallback after ten draws all returned the current value: for min 0 and max 3,
			// current 0 becomes 1 and current 2 becomes 1.
			if (num == min)
			{
				num = min + 1;
			}else if(num == max - 1 )
			{
				num = max - 2;
			}else
			{
				num = ((max -1 - min )/ 2) + min ;
			}
		}		
		return num;
	}	
	
	// The Enemy reached at Target, init the shooting here
	private void SoldierReachedAtTarget()
	{
		if (gameObject.GetComponent<NavMeshAgent>().enabled)
		{
			agent.Stop();
		}
		
		// Status 1 makes Update skip movement handling and lets PerformShooting keep rescheduling
		// itself.
		enemyStatus = 1;
		PerformShooting();
		
		transform.LookAt(playerTarget.transform);
		enemyShootingPoint.transform.LookAt(playerTarget.transform);
		
		reachedAtTarget = false;
		
		gameObject.GetComponent<CharacterController>().enabled = false;
		gameObject.GetComponent<AnimTriggers>().enabled = false;
	}
	
	// Turn off the Grenade Warning UI
	void GrenadeWarningOff()
	{
		SettingsGame.SetMGWarningOn(0);	
		SettingsGame.SetMGWarningEnemy(0);	
		grenadeWarnings[0].SetActive(false);
		grenadeWarnings[1].SetActive(false);
	}
	
	// Displays the effects and shoot
	private void PerformShooting ()
	{
		// Only sets the Shoot animator flag and reschedules itself. The actual hit test happens in
		// EnemyShoot.
		if (enemyStatus == 1)
		{
			int rndPitch = 0;
			if (SettingsGame.GetGameLevelM1() < 13)
			{
				rndPitch = 97;
			}else
			{
				rndPitch = 80;
			}
			anim.SetBool("Shoot", true);
			
			// Higher levels shoot more often: at level 5 the next shot comes after 3 to 5 seconds,
			// and at level 21 and above after 2.5 to 3.5 seconds.
			if (SettingsGame.GetGameLevelM1() < 3)
			{
				Invoke("PerformShooting", Random.Range(4.5f, 6.0f)); 
			}else if (3 <= SettingsGame.GetGameLevelM1() && SettingsGame.GetGameLevelM1() < 7)
			{
				Invoke("PerformShooting", Random.Range(3f, 5.0f)); 
			}else if (7 <= SettingsGame.GetGameLevelM1() && SettingsGame.GetGameLevelM1() < 21)
			{
				Invoke("PerformShooting", Random.Range(2.5f, 4.0f)); 
			}else
			{
				Invoke("PerformShooting", Random.Range(2.5f, 3.5f)); 
			}
		}
	}
	
	// Throwing Grenade Warning START
	void EnemyThrowGrenadeAfterWait()
	{
		// Switches the warning from its first to its second stage and hides the weapons. The
		// global warning flags clear 2 seconds later.
		grenadeWarnings[0].SetActive(false);
		grenadeWarnings[1].SetActive(true);
		weapons.SetActive(false);
		Invoke("GrenadeWarningOff", 2);
	}
	
	void EnemyThrowingGrenade()
	{
		transform.LookAt(playerTarget.transform);
		enemyShootingPoint.transform.LookAt(playerTarget.transform);
		grenadeThrowPosition.transform.LookAt(playerTarget.transform);
		
		grenadeWarnings[0].SetActive(false);
		grenadeWarnings[1].SetActive(false);
		
		GameObject grenadeObj = Instantiate(grenade, grenadeThrowPosition.transform.position, Quaternion.identity) as GameObject;
		
		// The grenade launches along the throw point's forward direction, which was just aimed at
		// the player.
		grenadeObj.rigidbody.AddForce(grenadeThrowPosition.transform.forward * 1100);
	}
	
	void EnemyThrowingGrenadeEnd()
	{
		grenadeWarnings[0].SetActive(false);
		grenadeWarnings[1].SetActive(false);
		SettingsGame.SetMGWarningOn(0);	
		SettingsGame.SetMGWarningEnemy(0);	
		weapons.SetActive(true);
	}
	// Throwing Grenade Warning END
	
	// Shoot method
	void EnemyShoot( int num)
	{
		// Only an argument of 2 fires a shot. Any other value does nothing.
		if (num == 2)
		{
			transform.LookAt(playerTarget.transform);
			enemyShootingPoint.transform.LookAt(playerTarget.transform);
			
			Debug.DrawRay(enemyShootingPoint.transform.position, (enemyShootingPoint.transform.forward * 300), Color.blue);
			
			RaycastHit hit;
			
			// Shots reach at most 300 units. Muzzle effects show only when something is hit.
			if (Physics.Raycast(enemyShootingPoint.transform.position, enemyShootingPoint.transform.forward, out hit, 300))
			{
				// show effects and sound
				weapons.GetComponent<GunCollectionEnemy>().GunFiredShowEffects(playerTarget.transform);

				if (hit.transform.tag == "Player")
				{
					// The player takes damage only while the game status is 2.
					if (SettingsGame.GetGameStatus() == 2)
					{
						hit.transform.gameObject.GetComponent<ActivityPlayer>().DecreaseHealth(weapons.GetComponent<GunCollectionEnemy>().BulletDamage);
					}
					Enable();
				}else if (hit.transform.tag == "Concrete")
				{
					// bulletHitEffects is indexed by surface: 1 concrete, 2 dirt or terrain, 3
					// wood, 4 metal. Other tags get no effect.
					Instantiate(bulletHitEffects[1], hit.point, Quaternion.LookRotation(hit.normal));
				}else if (hit.transform.tag == "Dirt" 
				|| hit.transform.tag == "Terrain" )
				{
					Instantiate(bulletHitEffects[2], hit.point, Quaternion.LookRotation(hit.normal));
				}else if (hit.transform.tag == "Wood" )
				{
					Instantiate(bulletHitEffects[3], hit.point, Quaternion.LookRotation(hit.normal));
				}else if (hit.transform.tag == "Metal" )
				{
					Instantiate(bulletHitEffects[4], hit.point, Quaternion.LookRotation(hit.normal));
				}
			}
		}
	}
	
	// Updates every frame
	void Update () {
		
		if (enemyStrength == 3)
		{
			// Overrides any movement so a strength 3 enemy stays where EnemyFixedPosition placed
			// it.
			transform.position = enemyPosition;
		}
		
		if (enemyStatus == 0)
		{
			if (isAlive)
			{
				if (missionNumber != 3)
				{
					anim.SetFloat("Speed", agent.velocity.magnitude);
				}
				
				if (agent.velocity.magnitude > .3f)
				{
					reachedAtTarget = true;
				}
				// An agent that has moved and then nearly stopped counts as arrived at cover.
				if (agent.velocity.magnitude < .01f && reachedAtTarget)
				{
					anim.SetFloat("Speed", 0.0f);
					agent.Stop();
					
					SoldierReachedAtTarget();
				}else 
				{
					// Gives a signed angle whose sign comes from comparing x components. Shifting
					// by 180 and dividing by 360 maps it to 0 to 1: straight ahead gives 0.5, and
					// -90 gives 0.25.
					float dirAngle = Vector3.Angle(agent.velocity.normalized, transform.forward );
					
					if(agent.velocity.normalized.x < transform.forward.x)
					{
						dirAngle *= -1;
					}
					
					dirAngle = (dirAngle + 180 ) % 360;
				// convert from -360 to 360 -> 0 to 360
					dirAngle /= 360f; // normalize from 0 to 360
					anim.SetFloat("Direction", dirAngle );
				}
			}
		}
	}   // END Update
	
	public void Enable()
	{
		print("Enable call");
		arrow.gameObject.SetActive(true);	
	}
	
	public void Disable()
	{
		if (missionNumber != 3)
		{
			print("Disable call");
			arrow.gameObject.SetActive(false);
		}
	}
}
