using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a new run of the game on its own prefs file, with the example's scenes registered.</summary>
public abstract class Play {
	/// <summary>The loopback port of the records stand-in, which the game reaches through http_proxy.</summary>
	public static int recordsPort;

	[ModuleInitializer]
	internal static void PointProxy() {
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		recordsPort = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + recordsPort);
	}

	protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

	protected Play() { Restart(); }

	protected void Restart() {
		Host.Restart(prefs);
		Scenes.Register();
	}

	protected static GameObject Make(string name, float x = 0, float y = 0) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}
}

/// <summary>Put on a prefab: the last copy made of it.</summary>
public class Spawned : MonoBehaviour {
	public static GameObject last;
	void Awake() { last = gameObject; }
}
