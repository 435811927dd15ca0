// Stand-in for the Unity engine's yield instructions: Coroutine, AsyncOperation and CustomYieldInstruction.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_ResumeFrame;
		internal bool m_Done;
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;

		public bool isDone
		{
			get { return m_Done; }
		}

		public float progress
		{
			// Progress only jumps from 0 to 1 here; Unity reports the fractions in between.
			get { return m_Done ? 1f : 0f; }
		}
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public void Reset()
		{
		}
	}
}
