// Stand-in for the Unity engine's legacy Animation, AnimationState and Animator: no poses are computed;
// a clip plays for its length on the game clock (scaled by its speed) and at least through the frame after it
// starts, queued clips follow, and its events are sent to the object as the clip passes their time. The default
// clip plays when the object becomes active, if its playAutomatically is set. A placeholder model holds one blank
// clip, of no length, that stands for every clip name and for its default clip. A copy made by Instantiate holds the
// clips its original holds.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class TrackedReference
	{
	}

	public class AnimationState : TrackedReference
	{
		internal float m_StartTime;
		internal int m_StartFrame;
		internal bool m_Playing;
		internal readonly List<AnimationEvent> m_Fired = new List<AnimationEvent>();

		public string name;
		public AnimationClip clip;
		public bool enabled;
		public float speed = 1f;
		public float time;
		public float weight;

		public float length
		{
			get { return clip == null ? 0f : clip.length; }
		}

		internal bool Running
		{
			// A clip plays at least through the frame after it starts, as Unity samples it there.
			get { return m_Playing && speed > 0f && ((Time.time - m_StartTime) * speed < length || Time.frameCount <= m_StartFrame + 1); }
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> m_States = new List<AnimationState>();
		// The clips it holds by name (as the art's Animation lists them): a copy made by Instantiate keeps them, with
		// play states of its own.
		List<string> m_ClipNames = new List<string>();
		List<AnimationClip> m_Clips = new List<AnimationClip>();
		readonly Queue<string> m_Queue = new Queue<string>();
		static readonly List<Animation> s_All = new List<Animation>();
		AnimationClip m_Clip;
		AnimationClip m_Blank;
		internal bool m_AutoPlay = true;

		public WrapMode wrapMode;
		// Unity's playAutomatically: the default clip plays when the object becomes active (an Animation's default).
		public bool playAutomatically = true;

		// A placeholder model (its art is not written) holds one blank clip: every clip the code asks for is it.
		const float PlaceholderClipLength = 0f;

		public Animation()
		{
			s_All.Add(this);
		}

		public AnimationClip clip
		{
			get
			{
				if (m_Clip == null && gameObject.m_Lenient)
				{
					m_Clip = Blank();
				}
				return m_Clip;
			}
			set { m_Clip = value; }
		}

		AnimationClip Blank()
		{
			return m_Blank ?? (m_Blank = new AnimationClip { name = gameObject.name, length = PlaceholderClipLength });
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state = m_States.FirstOrDefault(s => s.name == name);
				int held = m_ClipNames.IndexOf(name);
				if (state == null && name != null && (held >= 0 || gameObject.m_Lenient))
				{
					state = new AnimationState { name = name, clip = held >= 0 ? m_Clips[held] : Blank() };
					m_States.Add(state);
				}
				return state;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return States().GetEnumerator();
		}

		// Its states, those of the clips it holds among them (a copy makes them as they are asked for).
		AnimationState[] States()
		{
			return m_ClipNames.Select(name => this[name]).Concat(m_States).Distinct().ToArray();
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = this[newName];
			if (state == null)
			{
				state = new AnimationState { name = newName };
				m_States.Add(state);
			}
			state.clip = clip;
			int held = m_ClipNames.IndexOf(newName);
			if (held >= 0)
			{
				m_Clips[held] = clip;
			}
			else
			{
				m_ClipNames.Add(newName);
				m_Clips.Add(clip);
			}
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState state = this[name];
			return state == null ? null : state.clip;
		}

		public int GetClipCount()
		{
			return States().Select(s => s.clip).Distinct().Count();
		}

		public bool isPlaying
		{
			get
			{
				Advance();
				return m_States.Any(s => s.Running);
			}
		}

		// Starts the next queued clip once the playing ones have ended.
		void Advance()
		{
			while (m_Queue.Count > 0 && !m_States.Any(s => s.Running))
			{
				Start(this[m_Queue.Dequeue()]);
			}
		}

		void Start(AnimationState state)
		{
			m_AutoPlay = false;
			foreach (AnimationState s in m_States)
			{
				s.m_Playing = false;
				s.enabled = false;
			}
			if (state != null)
			{
				state.m_Playing = true;
				state.enabled = true;
				state.m_StartTime = Time.time;
				state.m_StartFrame = Time.frameCount;
				state.time = 0f;
				state.weight = 1f;
				state.m_Fired.Clear();
			}
		}

		// Once a frame, after the scripts' Update: plays the default clip of an object that became active, starts
		// queued clips and sends the events the playing clip has passed (all that are left once it has ended).
		internal static void Tick()
		{
			s_All.RemoveAll(a => a.m_Destroyed);
			foreach (Animation a in s_All.ToArray())
			{
				if (!a.isActiveAndEnabled)
				{
					a.m_AutoPlay = true;
					continue;
				}
				if (a.m_AutoPlay && a.playAutomatically && a.m_Clip != null)
				{
					a.Play();
				}
				a.Advance();
				foreach (AnimationState s in a.m_States.Where(s => s.m_Playing && s.clip != null).ToArray())
				{
					float played = (Time.time - s.m_StartTime) * s.speed;
					foreach (AnimationEvent e in s.clip.m_Events.ToArray())
					{
						if (!s.m_Fired.Contains(e) && (e.time <= played || !s.Running) && a.isActiveAndEnabled)
						{
							s.m_Fired.Add(e);
							a.gameObject.SendMessage(e.functionName, e, SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}

		public bool Play()
		{
			if (clip == null)
			{
				return false;
			}
			if (this[clip.name] == null)
			{
				AddClip(clip, clip.name);
			}
			return Play(clip.name);
		}

		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			m_Queue.Clear();
			Start(state);
			return state != null;
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public AnimationState PlayQueued(string animation)
		{
			m_Queue.Enqueue(animation);
			Advance();
			return this[animation];
		}

		public AnimationState CrossFadeQueued(string animation, float fadeLength)
		{
			return PlayQueued(animation);
		}

		public void Stop()
		{
			m_Queue.Clear();
			Start(null);
		}

		public void Sample()
		{
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
	}
}
