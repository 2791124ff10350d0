// Stand-in for Unity's engine (UnityEngine): audio. No sound is made: each clip started is printed.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		float playingUntil;

		// Holds from Play or PlayOneShot until the clip's length has passed, or Stop or Pause.
		public bool isPlaying { get { return Host.realTime < playingUntil; } }

		public void Play() { Begin(clip); }
		public void PlayOneShot(AudioClip oneShot) { Begin(oneShot); }
		public void Stop() { playingUntil = 0; }
		public void Pause() { playingUntil = 0; }

		void Begin(AudioClip c)
		{
			Debug.Log("[audio] " + gameObject.name + " plays " + c.name + " at " + volume);
			playingUntil = Host.realTime + c.length;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("[audio] " + clip.name + " plays at " + position); }
	}
}
