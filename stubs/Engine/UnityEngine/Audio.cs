// Stands in for Unity's UnityEngine API: AudioSource and AudioClip. They keep their state (clip, playing) and sound
// nothing; a source plays for its clip's length (a blank clip has length 0).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length;
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_playing;
		float m_playStart;

		public AudioClip clip;
		public bool playOnAwake = true;

		public bool isPlaying
		{
			get { return m_playing && (object)clip != null && Time.time >= m_playStart && Time.time < m_playStart + clip.length; }
		}

		public void Play()
		{
			m_playing = true;
			m_playStart = Time.time;
		}

		public void PlayDelayed(float delay)
		{
			m_playing = true;
			m_playStart = Time.time + delay;
		}

		public void Stop()
		{
			m_playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}
}
