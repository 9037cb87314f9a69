// Stand-in for Unity's audio: AudioClip, AudioSource and AudioListener. Nothing is heard; a source
// only keeps its state, and a clip plays for its length (a stand-in clip lasts one second) on the
// unscaled clock.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float playingUntil = -1f;
		bool looping;

		public bool isPlaying
		{
			get { return looping || Time.realtimeSinceStartup < playingUntil; }
		}

		public void Play()
		{
			looping = loop && clip != null;
			playingUntil = Time.realtimeSinceStartup + (clip != null ? clip.length : 0f);
		}

		public void PlayOneShot(AudioClip shot)
		{
			if (shot != null)
				playingUntil = Mathf.Max(playingUntil, Time.realtimeSinceStartup + shot.length);
		}

		public void Stop()
		{
			looping = false;
			playingUntil = -1f;
		}
	}

	public class AudioListener : Behaviour
	{
	}
}
