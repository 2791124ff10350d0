    /*
     * Plays short sound effects from one object kept alive across scenes, with the same
     * single-instance pattern as the music player. The menus and pause screen reach it by
     * SendMessage. Each method first reads the sound flag from SettingsGame, so turning sound off
     * takes effect on the next call without any message. Most clips go through the cached
     * AudioSource with PlayOneShot, but hit and throw effects play at a given world position.
     */
    using UnityEngine;

public class SoundsGame : MonoBehaviour
{
    private AudioSource soundAS;

    public AudioClip btnClick;
	public AudioClip paperHit;
	public AudioClip paperThrow;
	
	public AudioClip typing;
	public AudioClip win;

	public AudioClip lost;
	
	/// <summary>
	/// Voice pools: each call picks one entry at random, so each pool needs at least one clip.
	/// </summary>
	public AudioClip[] hitV;

	public AudioClip[] throwV;
	public AudioClip[] successHit;
	public AudioClip letsFight;
	public AudioClip[] bossComing;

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


	void Start ()
	{
		soundAS= gameObject.GetComponent<AudioSource>();
		soundAS.volume = 1;
    }

    public void PlayButtonClickSound()
    {
        if (SettingsGame.GetSoundOn() == 1)
		{
			soundAS.PlayOneShot(btnClick);
		}
    }


    public void PlayObjectHitSound(Vector3 pos)
    {
        if (SettingsGame.GetSoundOn() == 1)
        {
            // PlayClipAtPoint creates a temporary source at pos, so these effects neither use
            // soundAS nor wait for it.
            AudioSource.PlayClipAtPoint(paperHit, pos);
        }
    }

    public void PlayObjectThrowSound(Vector3 pos)
    {
        if (SettingsGame.GetSoundOn() == 1)
        {
            AudioSource.PlayClipAtPoint(paperThrow, pos);
        }
    }  

    public void PlayTypingSound()
    {
        // These clips play only while soundAS is idle, so a request that overlaps is dropped
        // rather than stacked. Button clicks skip this check and can overlap.
        if (SettingsGame.GetSoundOn() == 1 && !soundAS.isPlaying)
        {
            soundAS.PlayOneShot(typing);
        }
    }   

    public void ResultSound(int num)
    {
        if (SettingsGame.GetSoundOn() == 1 && !soundAS.isPlaying)
        {
            // 0 selects the losing clip and 1 the winning clip; any other number plays nothing.
            switch (num)
            {
                case 0:
                    soundAS.PlayOneShot(lost);
                    break;

                case 1:
                    soundAS.PlayOneShot(win);
                    break;          
            }
        }
    }  

    public void ThrowMsg()
   {
       if (SettingsGame.GetSoundOn() == 1 && !soundAS.isPlaying)
       {
		    // Random.Range with int arguments excludes the upper bound. With 3 clips it returns 0,
		    // 1 or 2, always a valid index.
		    soundAS.PlayOneShot(throwV[Random.Range(0,throwV.Length)]);
       }
   }

    public void HitMsg()
    {
        if (SettingsGame.GetSoundOn() == 1 && !soundAS.isPlaying)
       {
		   soundAS.PlayOneShot(hitV[Random.Range(0,hitV.Length)]);
       }
    }

	
    public void SuccessHitMsg()
    {      
		if (SettingsGame.GetSoundOn() == 1 && !soundAS.isPlaying)
        {  
			soundAS.PlayOneShot(successHit[Random.Range(0,successHit.Length)]);
        }
    }

    public void VoiceMsg(int num)
    {
        if (SettingsGame.GetSoundOn() == 1 && !soundAS.isPlaying)
        {
            // 1 plays a random bossComing clip and 2 plays letsFight; other numbers play nothing.
            switch (num)
            {
                case 1:
                    soundAS.PlayOneShot(bossComing[Random.Range(0, bossComing.Length)]);
                    break;

                case 2:
                    soundAS.PlayOneShot(letsFight);
                    break;
            }
        }
    }     
}
