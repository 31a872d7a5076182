// Stands in for Unity's UnityEngine API: legacy Animation, AnimationClip, AnimationCurve/Keyframe (real Hermite
// evaluation), WrapMode. Animation keeps its clips and play state and moves nothing; a missing clip is a blank one
// that lasts a frame (1/30 s, the game's frame rate), as a prefab's clip takes time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	public sealed class AnimationClip : Object
	{
		public float length = 1f / 30;
		public WrapMode wrapMode;
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
		AnimationClip m_clip;
		AnimationClip m_playing;
		float m_playStart;

		public WrapMode wrapMode;

		/// <summary>The default clip; a blank one when the object has none.</summary>
		public AnimationClip clip
		{
			get
			{
				if ((object)m_clip == null)
				{
					m_clip = new AnimationClip();
				}
				return m_clip;
			}
			set { m_clip = value; }
		}

		public bool isPlaying
		{
			get
			{
				if ((object)m_playing == null)
				{
					return false;
				}
				WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : m_playing.wrapMode;
				return mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever || Time.time < m_playStart + m_playing.length;
			}
		}

		public bool Play()
		{
			// With no default clip this plays a blank one and returns true; Unity's Play() returns
			// false when there is no default animation.
			return Start(clip);
		}

		public bool Play(string animation)
		{
			AnimationClip c;
			if (!m_clips.TryGetValue(animation, out c))
			{
				return false;
			}
			return Start(c);
		}

		bool Start(AnimationClip c)
		{
			m_playing = c;
			m_playStart = Time.time;
			return true;
		}

		public void Stop()
		{
			m_playing = null;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationClip c = (object)clip != null ? clip : new AnimationClip();
			if ((object)clip == null)
			{
				c.name = newName;
			}
			m_clips[newName] = c;
		}

		public AnimationClip GetClip(string name)
		{
			AnimationClip c;
			return m_clips.TryGetValue(name, out c) ? c : null;
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
			inTangent = 0f;
			outTangent = 0f;
		}
	}

	public sealed class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys ?? new Keyframe[0];
			Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time));
		}

		public int length
		{
			get { return keys.Length; }
		}

		public float Evaluate(float time)
		{
			if (keys.Length == 0)
			{
				return 0f;
			}
			if (time <= keys[0].time)
			{
				return keys[0].value;
			}
			Keyframe last = keys[keys.Length - 1];
			// Past either end the end key's value holds; Unity's curve does that only under its
			// default clamp, since its pre- and post-wrap modes can also loop or ping-pong, and
			// this stub has no such modes.
			if (time >= last.time)
			{
				return last.value;
			}
			for (int i = 0; i < keys.Length - 1; i++)
			{
				Keyframe a = keys[i];
				Keyframe b = keys[i + 1];
				if (time > b.time)
				{
					continue;
				}
				float dt = b.time - a.time;
				if (dt <= 0f)
				{
					return b.value;
				}
				float t = (time - a.time) / dt;
				float t2 = t * t;
				float t3 = t2 * t;
				return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
					+ (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
			}
			return last.value;
		}
	}
}
