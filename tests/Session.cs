using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine stand-in is one world: the tests take turns in it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new launch of the game through the example, from empty prefs, with its output kept.</summary>
public sealed class Session : IDisposable
{
	readonly StringWriter log = new StringWriter();

	public Session()
	{
		Host.Out = log;
		Game.Start();
	}

	public string Log { get { return log.ToString(); } }

	/// <summary>Typed commands, as the example reads them; returns what they printed.</summary>
	public string Run(params string[] lines)
	{
		int from = log.GetStringBuilder().Length;
		foreach (string line in lines) Game.Run(line);
		return log.ToString().Substring(from);
	}

	public static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

	public void ToFreeMode() { Run("click \"Main Camera\" Play", "click ModeMenu FreeMode", "wait 10.1"); }

	/// <summary>Opens the level picker, unlocks up to the level and plays it past its goal panel.</summary>
	public CareerMode ToLevel(int level, int unlocked = 1)
	{
		Run("click \"Main Camera\" Play", "click ModeMenu CareerMode", "wait 10.1", "pref unlockLevel " + unlocked,
			"click \"Main Camera\" LevelNumber " + level, "click \"Main Camera\" TargetOKClick");
		return Get<CareerMode>("Main Camera");
	}

	/// <summary>WWW goes through a proxy on 127.0.0.1 that answers 200, or one that refuses.</summary>
	public static void Internet(bool online)
	{
		int port = 1;
		if (online)
		{
			TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
			proxy.Start();
			port = ((IPEndPoint)proxy.LocalEndpoint).Port;
			Task.Run(async () =>
			{
				while (true)
					using (TcpClient client = await proxy.AcceptTcpClientAsync())
					{
						NetworkStream s = client.GetStream();
						StreamReader request = new StreamReader(s);
						while (!string.IsNullOrEmpty(await request.ReadLineAsync())) { }
						byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
						await s.WriteAsync(answer, 0, answer.Length);
					}
			});
		}
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
	}

	public void Dispose()
	{
		Host.Out = Console.Out;
		Assert.DoesNotContain("error:", Log);
	}
}
