// Stand-in for the Unity audio, particle and quality modules (UnityEngine): no sound or particles
// are made; sources and systems only keep whether they play, for the host's look.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Seconds a placeholder clip plays.</summary>
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		float startedAt;
		bool playing;
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public float panLevel = 1;

		public bool isPlaying => playing && clip != null && (loop || Time.realTime - startedAt < clip.length);

		public void Play()
		{
			playing = true;
			startedAt = Time.realTime;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;
		public float emissionRate = 10;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>Unity's default six levels, 0 (Fastest) to 5 (Fantastic).</summary>
	public static class QualitySettings
	{
		static int level = 3;

		public static int GetQualityLevel() => level;

		public static void IncreaseLevel()
		{
			level = Math.Min(level + 1, 5);
		}

		public static void DecreaseLevel()
		{
			level = Math.Max(level - 1, 0);
		}
	}
}
