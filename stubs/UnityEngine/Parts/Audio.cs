// Stand-in for Unity's audio (not its code): clips are blank assets, a source keeps its clip and
// settings and whether it plays; nothing is heard. Clips have no length here, so a source plays until
// stopped, and a one-shot leaves nothing behind.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		public float volume = 1f;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			// heard at once and over: nothing to keep
		}
	}
}
