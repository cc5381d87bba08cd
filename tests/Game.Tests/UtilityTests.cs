/*
 * Covers small helpers: the stopwatch profiler's console message, Unix timestamp conversion in
 * TorriRo.AVDateTime, the in-place Shuffle extension and SimpleJSON parsing. Player is reset
 * before each test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using TorriRo.Extensions;
using UnityEngine;
using Xunit;

public class UtilityTests
{
	public UtilityTests()
	{
		Player.Reset();
	}

	[Fact]
	public void StopWatchProfilerPrintsElapsedMilliseconds()
	{
		var output = new StringWriter();
		var console = Console.Out;
		// The console is redirected to capture the profiler's message. The finally block restores
		// it even if the profiler throws, so later output still reaches the real console.
		Console.SetOut(output);
		try
		{
			var profiler = new AVStopWatchProfiler("Load");
			Thread.Sleep(50);
			profiler.Stop();
		}
		finally
		{
			Console.SetOut(console);
		}
		var match = Regex.Match(output.ToString(), @"Profiler Stopping \[Load\]: ([\d.]+) ms");
		Assert.True(match.Success, output.ToString());
		// The lower bound comes from the 50 ms sleep and the upper bound leaves room for slow
		// machines. InvariantCulture makes a dot decimal parse under any locale.
		Assert.InRange(double.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture), 50, 2000);
	}

	[Fact]
	public void DateTimeConvertsUnixSecondsToLocalTimeAndBack()
	{
		// AVDateTime is found by name in the profiler's assembly, and its static methods are
		// invoked with a null target.
		var type = typeof(AVStopWatchProfiler).Assembly.GetType("TorriRo.AVDateTime");
		var date = (DateTime)type.GetMethod("UnixTimeStampToDateTime").Invoke(null, new object[] { 946684800.0 });
		Assert.Equal(DateTimeKind.Local, date.Kind);
		Assert.Equal(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc), date.ToUniversalTime());
		Assert.Equal(946684800.0, (double)type.GetMethod("DateTimeToUnixTimeStamp").Invoke(null, new object[] { date }));
	}

	[Fact]
	public void ShuffleReordersTheListInPlace()
	{
		var items = Enumerable.Range(0, 100).ToList();
		items.Shuffle();
		// With 100 items, keeping the original order is very unlikely. Sorting back proves that no
		// item was lost or duplicated, and a one-item list stays unchanged.
		Assert.NotEqual(Enumerable.Range(0, 100), items);
		Assert.Equal(Enumerable.Range(0, 100), items.OrderBy(i => i));
		IList<string> single = new[] { "only" };
		single.Shuffle();
		Assert.Equal(new[] { "only" }, single);
	}

	[Fact]
	public void JsonParseReadsTheText()
	{
		// The parsed tree prints in compact form, without the input's whitespace.
		Assert.Equal("{\"name\":\"Runner\",\"scores\":[1,2]}", SimpleJSON.JSON.Parse("{ \"name\": \"Runner\", \"scores\": [1, 2] }").ToString());
	}
}
