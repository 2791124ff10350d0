/*
 * Checks the player moving between cover points and the enemies walking, shooting, taking damage,
 * dying and throwing grenades, driven by game messages and Host.Run. NavMeshAgent walks straight
 * and lands exactly on its destination, so positions can be compared with ==.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoldierTests : GameTest
{
	[Fact]
	public void MovingToCoverHidesWarningsAndHandsControlBack()
	{
		StartLevel(1);
		ActivityPlayer player = Player;
		GUITexture crossHair = Find("CrossHair").guiTexture;
		// The crosshair is turned off first so that it turning back on can be seen.
		crossHair.enabled = false;
		player.gameObject.SendMessage("MoveToNextTarget");
		// While the player moves, the reload, missile and grenade warnings are hidden; after 2 s
		// it stands exactly at the second target.
		Host.Run(2);
		Assert.False(player.reloadWarning.renderer.enabled || player.missileWarnings[1].renderer.enabled || player.grenadeWarnings[0].guiTexture.enabled);
		Assert.Equal(player.targetDestinations[1].position, player.transform.position);
		// When the camera move ends, the warnings and crosshair return and control passes from the
		// NavMeshAgent to the CharacterController.
		player.gameObject.SendMessage("AfterSmoothCameraMovement");
		Assert.True(player.reloadWarning.renderer.enabled && player.missileWarnings[1].renderer.enabled && player.grenadeWarnings[1].guiTexture.enabled && crossHair.enabled);
		Assert.False(player.GetComponent<NavMeshAgent>().enabled);
		Assert.True(player.GetComponent<CharacterController>().enabled);

		player.gameObject.SendMessage("DisableGrenadeWarnings");
		// The grenade warning turns off between 6.9 s and 7.1 s after the message.
		Host.Run(6.9f);
		Assert.True(player.grenadeWarnings[0].activeSelf);
		Host.Run(0.2f);
		Assert.False(player.grenadeWarnings[0].activeSelf);
	}

	[Fact]
	public void EnemiesWalkToCoverStopShootAndMoveOn()
	{
		StartLevel(1);
		Host.Run(0.5f);
		// After 0.5 s the second enemy of the wave exists; within 7 s it stands at CoverPoint1,
		// shooting with zero velocity, and 45 s later it has left.
		ActivityEnemy enemy = Alive()[1];
		Vector3 cover = Find("CoverPoint1").transform.position;
		Host.Run(7);
		Assert.Equal(cover, enemy.transform.position);
		Assert.True(enemy.GetComponent<Animator>().GetBool("Shoot"));
		Assert.Equal(0, enemy.GetComponent<NavMeshAgent>().velocity.magnitude);
		Host.Run(45);
		Assert.NotEqual(cover, enemy.transform.position);

		// Sitting too long at level 2 brings a strength-3 enemy that reaches CoverPoint9 within 3
		// s.
		Find("Player").SendMessage("PlayerIsSittingForLongTime", 2);
		Host.Run(3);
		ActivityEnemy strongest = Alive().First(e => e.enemyStrength == 3);
		Assert.Equal(Find("CoverPoint9").transform.position, strongest.transform.position);
	}

	[Fact]
	public void EnemyShotHitsThePlayerOnlyWhilePlaying()
	{
		StartLevel(1);
		ActivityEnemy enemy = Alive()[0];
		// A shot prints gunSound, takes 10 health and shows the enemy's arrow; a shot while status
		// is 3 takes none.
		Assert.Contains("gunSound", During(() => enemy.gameObject.SendMessage("EnemyShoot", 2)));
		Host.Frame();
		Assert.Equal("90", Label("lHealth").text);
		Assert.True(enemy.arrow.activeSelf);
		Find("GameState").SendMessage("ChangeGameStatus", 3);
		enemy.gameObject.SendMessage("EnemyShoot", 2);
		Find("GameState").SendMessage("ChangeGameStatus", 2);
		Host.Frame();
		Assert.Equal("90", Label("lHealth").text);

		// a miss leaves the effect of the surface it hits
		GameObject crate = new GameObject("Crate") { tag = "Wood" };
		crate.AddComponent<Collider>().radius = 1;
		crate.transform.position = (enemy.enemyShootingPoint.transform.position + Find("SentryTarget").transform.position) / 2;
		enemy.gameObject.SendMessage("EnemyShoot", 2);
		Assert.NotNull(Find("BulletHitEffect3(Clone)"));
	}

	[Fact]
	public void EnemiesTakeDamageByStrengthDieAndAreRemoved()
	{
		StartLevel(1);
		Find("EnemyGeneratePoint").GetComponent<GenerateEnemies>().GenerateEnemyAt(2, 3);
		Host.Frame();
		ActivityEnemy enemy = Alive().Single(e => e.enemyStrength == 2);
		// A strength-2 enemy survives 200 damage and dies at 400; Alive drops it once it carries
		// DestroyObject, and its label counts 1 of level 1's 9.
		enemy.gameObject.SendMessage("DecreaseHealth", 200);
		Assert.Contains(enemy, Alive());
		enemy.gameObject.SendMessage("DecreaseHealth", 200);
		Assert.DoesNotContain(enemy, Alive());
		Assert.True(enemy.GetComponent<Animator>().GetBool("Die"));
		Host.Frame();
		Assert.Equal("1 / 9", Label("lEnemy").text);
		Host.Run(3.9f);
		// The object's bool conversion is true until it is destroyed, between 3.9 s and 4.1 s
		// after death.
		Assert.True(enemy.gameObject);
		Host.Run(0.2f);
		Assert.False(enemy.gameObject);

		enemy = Alive()[0];
		// A damage value of 0 kills this enemy.
		enemy.gameObject.SendMessage("DecreaseHealth", 0);
		Assert.DoesNotContain(enemy, Alive());
	}

	[Fact]
	public void EnemyGrenadeWarnsFliesAtThePlayerAndWeaponsReturn()
	{
		StartLevel(1);
		ActivityEnemy enemy = Alive()[0];
		// Before the throw, the grenade warning shows and the enemy's weapons are hidden.
		enemy.gameObject.SendMessage("EnemyThrowGrenadeAfterWait");
		Assert.True(enemy.grenadeWarnings[1].activeSelf);
		Assert.False(enemy.weapons.activeSelf);
		enemy.gameObject.SendMessage("EnemyThrowingGrenade");
		Transform grenade = Find("Grenade(Clone)").transform;
		Vector3 player = Find("SentryTarget").transform.position;
		// One frame moves the grenade more than 0.5 closer to SentryTarget.
		float before = (grenade.position - player).magnitude;
		Host.Frame();
		Assert.True((grenade.position - player).magnitude < before - 0.5f);
		// The end of the throw hides both warnings and brings the weapons back.
		enemy.gameObject.SendMessage("EnemyThrowingGrenadeEnd");
		Assert.False(enemy.grenadeWarnings[0].activeSelf || enemy.grenadeWarnings[1].activeSelf);
		Assert.True(enemy.weapons.activeSelf);
	}
}
