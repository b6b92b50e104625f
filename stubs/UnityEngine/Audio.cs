// Stand-in for Unity's audio (UnityEngine): no sound is made; a source only keeps the state the
// game sets and reads, counted in real (unscaled) time.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		double startAt;

		public AudioClip clip;
		public float volume = 1;
		public bool loop;

		public void Play() => PlayDelayed(0);

		public void PlayDelayed(float delay)
		{
			playing = true;
			startAt = Engine.realTime + delay;
		}

		public void Stop() => playing = false;

		// True from the start of play until Stop, or the end of a clip that does not loop.
		public bool isPlaying => playing && clip != null && Engine.realTime >= startAt && (loop || Engine.realTime < startAt + clip.length);
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}
