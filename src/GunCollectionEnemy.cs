using UnityEngine;

/// <summary>
/// An enemy's weapons. BulletDamage is the health one bullet takes from the player.
/// </summary>
public class GunCollectionEnemy : MonoBehaviour {
	
	public int BulletDamage = 10;
	
	public GameObject muzzleFlash;
	
	public AudioClip gunSound;
	
	// Shows the shot: the muzzle flash turned at the target for a moment, and the gun's sound.
	public void GunFiredShowEffects(Transform target)
	{
		muzzleFlash.SetActive(true);
		muzzleFlash.transform.LookAt(target);
		CancelInvoke("HideMuzzleFlash");
		Invoke("HideMuzzleFlash", .1f);
		
		if (SettingsGame.GetSoundOn() == 1)
		{
			AudioSource.PlayClipAtPoint(gunSound, transform.position);
		}
	}
	
	void HideMuzzleFlash()
	{
		muzzleFlash.SetActive(false);
	}
}
