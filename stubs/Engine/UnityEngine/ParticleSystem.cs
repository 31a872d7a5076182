// Stands in for Unity's UnityEngine API: ParticleSystem (keeps its play state, emits nothing).
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		bool m_playing;

		public float duration;
		public bool loop;
		public float playbackSpeed = 1f;

		public bool isPlaying
		{
			get { return m_playing; }
		}

		public void Play()
		{
			m_playing = true;
		}

		public void Stop()
		{
			m_playing = false;
		}

		public void Clear()
		{
		}
	}
}
