// Stand-in for the Unity engine: coroutines and the yield instructions they wait on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal static readonly List<Coroutine> All = new List<Coroutine>();
		readonly MonoBehaviour m_Owner;
		readonly IEnumerator m_Routine;
		object m_Wait;
		int m_Frame;
		double m_Time;
		bool m_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
			All.Add(this);
			Step();
		}

		void Step()
		{
			if (!m_Routine.MoveNext())
			{
				Stop();
				// Those waiting on this one go on at once, as in Unity.
				foreach (var c in All.ToArray())
					if (c.m_Wait == this && c.Due)
						c.Step();
			}
			else if (!m_Done)
			{
				m_Wait = m_Routine.Current is IEnumerator nested ? m_Owner.StartCoroutine(nested) : m_Routine.Current;
				m_Frame = Time.frameCount;
				m_Time = Time.s_Time;
			}
		}

		internal void Stop()
		{
			m_Done = true;
			All.Remove(this);
		}

		/// <summary>
		/// WaitForEndOfFrame and null both wait for a later frame here; in Unity, WaitForEndOfFrame
		/// resumes at the end of the same frame.
		/// </summary>
		bool Due => Time.frameCount > m_Frame && (m_Wait is WaitForSeconds w ? Time.s_Time - m_Time >= w.seconds - 1e-5
			: m_Wait is Coroutine c ? c.m_Done : !(m_Wait is WWW www) || www.isDone);

		internal static void ResumeAll()
		{
			foreach (var c in All.ToArray())
				if (!c.m_Done && c.Due)
					c.Step();
		}

		internal static void StopInactive()
		{
			foreach (var c in All.ToArray())
				if (c.m_Owner.destroyed || !c.m_Owner.gameObject.activeInHierarchy)
					c.Stop();
		}
	}
}
