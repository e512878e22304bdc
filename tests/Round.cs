using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

// The engine is static: one test at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine with the program's scenes and no connection: the proxy is a
/// closed port on this machine.
/// </summary>
public abstract class Round : IDisposable {

	TcpListener listener;

	protected Round () {
		Scenes.Register ();
		Engine.Reset ();
		TcpListener closed = new TcpListener (IPAddress.Loopback, 0);
		closed.Start ();
		closed.Stop ();
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
	}

	public void Dispose () {
		listener?.Stop ();
	}

	/// <summary>
	/// The connected path: a listener on 127.0.0.1, set as the proxy, answers every request with 200.
	/// </summary>
	protected void Connect () {
		listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		Task.Run (async () => {
			while (true) {
				using (TcpClient client = await listener.AcceptTcpClientAsync ()) {
					NetworkStream stream = client.GetStream ();
					StreamReader request = new StreamReader (stream);
					while (!string.IsNullOrEmpty (await request.ReadLineAsync ())) {
					}
					byte[] ok = Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
					await stream.WriteAsync (ok, 0, ok.Length);
				}
			}
		});
	}

	/// <summary>
	/// Loads each scene in turn and runs its first frame.
	/// </summary>
	protected static void Load (params string[] scenes) {
		foreach (string scene in scenes) {
			Engine.LoadScene (scene);
			Engine.Step ();
		}
	}

	/// <summary>
	/// A round in career mode at that level, or in free mode for level 0.
	/// </summary>
	protected static PlayArea Play (int level) {
		Load ("Spalsh");
		PlayerPrefs.SetInt ("chooseMode", level == 0 ? 1 : 2);
		PlayerPrefs.SetInt ("Level", level);
		Load ("roller coaster_snow");
		return Find<PlayArea> ();
	}

	protected static T Find<T> () where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	protected static GameObject Go (string name) {
		return GameObject.Find (name);
	}

	/// <summary>
	/// The car enters the marker's trigger.
	/// </summary>
	protected static void Enter (string marker) {
		Engine.Trigger (GameObject.FindWithTag ("Player"), Go (marker), true);
	}

	protected static void Finish (int level) {
		for (int i = 1; i <= 3; i++)
			Enter ("level" + level + "_" + i);
	}

	protected static int Stars (PlayArea round) {
		int stars = 0;
		foreach (UnityEngine.UI.RawImage star in new[] { round.star1R, round.star2R, round.star3R })
			stars += star.texture == round.orStar ? 1 : 0;
		return stars;
	}

	/// <summary>
	/// What the engine logs meanwhile.
	/// </summary>
	protected static string Log (Action action) {
		StringWriter log = new StringWriter ();
		TextWriter output = Console.Out;
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (output);
		}
		return log.ToString ();
	}
}
