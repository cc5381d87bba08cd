/*
 * Times a span of code from construction until Stop, then writes the elapsed time under the given
 * name.
 */
using UnityEngine;
using TorriRo;
using System.Diagnostics;

/// <summary>
//	Profiling usable for all objects 
/// </summary>
public class AVStopWatchProfiler {
	string m_Name;
	Stopwatch m_StopWatch = new Stopwatch();

	public AVStopWatchProfiler(string name)	{
		m_Name = name;
		m_StopWatch.Start();
	}

	/// <summary>
	/// Stops the profiling and outputs the time it took
	/// </summary>
	public void Stop() {
		m_StopWatch.Stop();
		// The elapsed time is printed in milliseconds.
		TorriRo.Debug.Trace(this, "Profiler Stopping [" + m_Name + "]: " + m_StopWatch.Elapsed.TotalMilliseconds + " ms");
	}
}
