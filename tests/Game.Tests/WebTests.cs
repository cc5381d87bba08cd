/*
 * Tests AVWWW requests against a local HttpListener that echoes the method, path and body, answers
 * 404 for /missing and delays /slow by five seconds. Callbacks only arrive as Player.Frame
 * advances frames, so WaitFor pumps frames with short real sleeps until a result appears. The
 * constructor picks a free port and starts the listener and its serve loop, and Dispose closes the
 * listener, which ends that loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class WebTests : IDisposable
{
	readonly HttpListener server = new HttpListener();
	readonly string url;

	public WebTests()
	{
		Player.Reset();
		// A long default keeps ordinary requests from timing out while frames are pumped, and
		// tests that want a timeout lower it.
		AVWWWBehaviour.TimeoutDelay = 8f;
		// Port 0 lets the system choose a free port, and the probe is stopped so that HttpListener
		// can bind to it.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		url = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		server.Prefixes.Add(url);
		server.Start();
		Task.Run(Serve);
	}

	public void Dispose()
	{
		server.Close();
	}

	async Task Serve()
	{
		while (true)
		{
			HttpListenerContext c;
			try
			{
				c = await server.GetContextAsync();
			}
			catch (Exception)
			{
				// GetContextAsync throws once Dispose closes the listener, and returning here ends
				// the serve loop.
				return;
			}
			// Each request runs on its own task, so a delayed /slow request does not hold up the
			// others.
			_ = Task.Run(async () =>
			{
				string path = c.Request.Url.AbsolutePath;
				if (path == "/slow")
					await Task.Delay(5000);
				string body = c.Request.HttpMethod + " " + path + " " + new StreamReader(c.Request.InputStream).ReadToEnd();
				try
				{
					c.Response.StatusCode = path == "/missing" ? 404 : 200;
					c.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body.Trim()));
					c.Response.Close();
				}
				catch (Exception)
				{
				}
			});
		}
	}

	static void WaitFor(Func<bool> done, float dt)
	{
		// At most 500 frames of dt each, with about 10 ms of real time between them.
		for (int i = 0; i < 500 && !done(); i++)
		{
			Player.Frame(dt);
			Thread.Sleep(10);
		}
	}

	[Fact]
	public void FormRequestGivesTheResponseText()
	{
		var results = new List<(bool, string)>();
		var form = new WWWForm();
		form.AddField("score", 12);
		new AVWWW(url + "ok", form, (ok, text) => results.Add((ok, text)));
		WaitFor(() => results.Count > 0, 1f / 30f);
		// A form field is sent as a POST body, so score 12 is echoed as score=12.
		Assert.Equal(new[] { (true, "POST /ok score=12") }, results);
	}

	[Fact]
	public void FailedFormRequestGivesTheErrorOrATimeout()
	{
		var results = new List<(bool, string)>();
		new AVWWW(url + "missing", new WWWForm(), (ok, text) => results.Add((ok, text)));
		WaitFor(() => results.Count > 0, 1f / 30f);
		Assert.False(results[0].Item1);
		Assert.StartsWith("404", results[0].Item2);

		AVWWWBehaviour.TimeoutDelay = 0.5f;
		new AVWWW(url + "slow", new WWWForm(), (ok, text) => results.Add((ok, text)));
		// Four frames of 0.1 stay under the 0.5 timeout, so only the earlier 404 result exists.
		// Further frames pass the timeout before the five-second reply arrives.
		Player.Run(0.4f, 0.1f);
		Assert.Single(results);
		WaitFor(() => results.Count > 1, 0.1f);
		Assert.Equal((false, "Connection timed out"), results[1]);
	}

	[Fact]
	public void PlainRequestHandsOverTheWww()
	{
		var results = new List<(bool, string)>();
		new AVWWW(url + "ok", (ok, www) => results.Add((ok, www.text)));
		WaitFor(() => results.Count > 0, 1f / 30f);
		Assert.Equal((true, "GET /ok"), results[0]);

		AVWWWBehaviour.TimeoutDelay = 0.5f;
		new AVWWW(url + "slow", (ok, www) => results.Add((ok, www.error)));
		WaitFor(() => results.Count > 1, 0.1f);
		// On timeout the plain callback still receives the www, with ok set to false.
		Assert.False(results[1].Item1);
	}
}
