/*
 * Keeps one music player alive across scenes and switches its tracks by number on request. Awake
 * keeps the first instance and destroys later copies, using a static flag. Start caches the
 * object's first two AudioSources; the second carries a quiet overlay used with the gameplay
 * track. Other scripts drive it by SendMessage to ToggleMusic and PlayMusic, and PlayMusic checks
 * the stored music setting before changing anything.
 */
using UnityEngine;

public class MusicGame : MonoBehaviour
{
    private AudioSource musicAS;
    private AudioSource musicAS2;
	public  AudioClip bgGamePlay2;
	public  AudioClip bgMainMusic;
	public  AudioClip bgGameStartAnim;
	public  AudioClip bgGamePlay;
	public  AudioClip bgGameOver;
	/// <summary>
	/// Static, so it outlives scene loads and tells copies in later scenes that an instance already
	/// exists.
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

    void Start()
    {
        musicAS = gameObject.GetComponent<AudioSource>();
        // Requires at least two AudioSource components on this object; the second plays the
        // overlay in case 3.
        musicAS2 = gameObject.GetComponents<AudioSource>()[1];
        if (SettingsGame.GetMusicOn() == 1)
        {
            musicAS.volume = 0.8f;
            musicAS.clip = bgMainMusic;
            musicAS.Play();
        }
    }

    /// <summary>
    /// Called with true after the setting is already stored as 1, and restarts the menu clip from
    /// the start. With false, PlayMusic finds the setting already 0 and stops both sources.
    /// </summary>
    public void ToggleMusic(bool flag)
    {
        if (flag == true)
        {
            musicAS.Stop();
            musicAS.volume = 0.8f;
            musicAS.clip = bgMainMusic;
            musicAS.Play();
        }
        else
        {
            PlayMusic(0);
        }
    }

    public void PlayMusic(int num)
    {
        if (SettingsGame.GetMusicOn() == 1)
        {
            switch (num)
            {
                case 0:
                    musicAS.Pause();
                    musicAS.Stop();
                    break;

                case 1:
                    // Swaps the clip only when a different one is loaded; Play then runs either
                    // way.
                    if(musicAS.clip == bgMainMusic)
                    {}
                    else
                    {
                        musicAS.Stop();
                        musicAS.volume = 0.8f;
                        musicAS.clip = bgMainMusic;
                    }
                    musicAS.Play();
                break;

                case 2:
                    musicAS.Stop();
					musicAS.volume = 0.8f;
                    musicAS.clip = bgGameStartAnim;
                    musicAS.Play();
                    break;
            
				// Gameplay layers two tracks: the main source at full volume, and the second
				// source at 0.05 as a faint bed beneath it.
				case 3:
                    musicAS.Stop();
					musicAS.volume = 1.0f;
                    musicAS.clip = bgGamePlay;
                    musicAS.Play();

			        musicAS2.volume = 0.05f;
			        musicAS2.clip = bgGamePlay2;
			        musicAS2.Play();
			
                    break;

                case 4:
                    // The overlay is stopped here because case 3 is the only case that starts it.
                    musicAS2.Stop();
                    musicAS.Stop();
                    musicAS.volume = 0.8f;
                    musicAS.clip = bgGameOver;
                    musicAS.Play();
                    break;
            }
        }
        else
        {
            // With music stored as off, any num silences both sources.
            musicAS2.Stop();
            musicAS.Pause();
            musicAS.Stop();
        }
    }
}
