// Stand-in for the Unity engine's AudioSource: no sound is made; it keeps the state the scripts set and read.
// Clips have no length here: a source plays from Play until it is stopped. A source on a placeholder object stands
// for one whose clip was set in the scene or prefab.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		bool m_Playing;

		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;

		public bool isPlaying
		{
			get { return m_Playing && (clip != null || gameObject.m_Lenient); }
		}

		public void Play()
		{
			m_Playing = true;
		}

		public void PlayDelayed(float delay)
		{
			m_Playing = true;
		}

		public void Pause()
		{
			m_Playing = false;
		}

		public void Stop()
		{
			m_Playing = false;
		}
	}
}
