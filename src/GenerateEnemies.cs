using UnityEngine;

/// <summary>
/// Sits on ActivityPlayer.enemyGeneratePoint and spawns enemies there. Type 1 goes to cover points
/// 0 to 2, type 2 to 3 to 5, type 3 to 6 to 8 and types 4 and 5 to 9 and 10.
/// </summary>
public class GenerateEnemies : MonoBehaviour {
	
	// enemy prefabs of types 1 to 5
	public GameObject[] enemies;
	
	// the cover points of the scene
	public Transform[] targetDestinations;
	
	private int enemyNumber = 0;
	
	public void GenerateEnemyAt(int which, int at)
	{
		GameObject enemy = Instantiate(enemies[which - 1], transform.position, Quaternion.identity) as GameObject;
		
		// A prefab cannot hold the scene's cover points, so they are handed on here.
		ActivityEnemy activityEnemy = enemy.GetComponent<ActivityEnemy>();
		activityEnemy.targetDestinations = targetDestinations;
		activityEnemy.TargetDestinationCount = at;
		activityEnemy.EnemyFixedPosition(targetDestinations[at].position);
		enemyNumber ++;
		activityEnemy.EnemyNumber = enemyNumber;
	}
}
