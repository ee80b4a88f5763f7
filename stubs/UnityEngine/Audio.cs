// Stand-in for Unity's audio: sources keep their clip and play state; nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public bool isPlaying { get; private set; }
		// the host's record of the last one-shot clip (nothing is heard; Unity has no such member)
		public AudioClip lastPlayed;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { lastPlayed = oneShot; }
	}
}
