using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game afresh, as the example joins it, with its own save folder.
public abstract class Game : IDisposable {
	protected readonly string data = Directory.CreateTempSubdirectory ("snw").FullName;

	protected Game () {
		// Each test points the game at its own folder, the one Saved reads and writes.
		Environment.SetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH", data);
		// The variable is process-wide, so a platform set by J4 would otherwise leak into later
		// tests.
		Environment.SetEnvironmentVariable ("UNITY_PLATFORM", null);
		Host.Reset (1);
		Scenes_SNW.Register ();
	}

	public void Dispose () => Directory.Delete (data, true);

	protected static bool Shows (string what) => Host.drawn.Any (d => d.what == what);
	protected static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	protected static int Count (string name) => Host.objects.Count (g => g.name == name);

	protected static void Click (string texture) => Assert.True (Host.Click (texture), "no button " + texture);

	// frame by frame, the lasers of that name that appear by the given point, as fired from it
	protected static int Shots (string laser, Transform from, float seconds, Transform target = null) {
		int shots = 0;
		// Steps ceil(seconds / FrameTime) frames, and a laser is counted once for every frame it
		// sits within 3 units of from.
		for (int i = 0; i < seconds / Host.FrameTime; i++) {
			Host.Step ();
			foreach (GameObject g in Host.objects.Where (g => g.name == laser && Vector3.Distance (g.transform.position, from.position) < 3f)) {
				shots++;
				if (target != null) Assert.True (Vector3.Angle (g.transform.forward, target.position - g.transform.position) < 1f);
			}
		}
		return shots;
	}

	protected string Saved {
		get => File.ReadAllText (Path.Combine (data, "playerInfo.dat"));
		set => File.WriteAllText (Path.Combine (data, "playerInfo.dat"), value);
	}
}
