using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// the engine stand-in and GlobalSettings are static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest {
	// what the stand-in printed: its screen and speakers
	protected readonly StringWriter output = new StringWriter();

	protected EngineTest() {
		foreach(GameObject o in Host.objects.ToArray())
			o.SetActive(false);
		Host.objects.Clear();
		Host.SetScreen(1136, 640);
		GlobalSettings.soundEnabled = true;
		GlobalSettings.soundVolume = 100;
		GlobalSettings.soundMenuMusic = null;
		GlobalSettings.purchasedPreviously = false;
		System.Console.SetOut(output);
	}

	/// <summary>
	/// Every added object gets a Renderer, so scripts that reach for a renderer or material find
	/// one.
	/// </summary>
	protected static T Add<T>(string name, float x = 0, float y = 0) where T : Component {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<Renderer>();
		return o.AddComponent<T>();
	}

	protected static GameObject Find(string name) {
		// Single throws when no object, or more than one, has the name.
		return Host.objects.Single(o => o.name == name);
	}

	protected static void AssertNear(Quaternion expected, Quaternion actual) {
		Assert.Equal(expected.x, actual.x, 4);
		Assert.Equal(expected.y, actual.y, 4);
		Assert.Equal(expected.z, actual.z, 4);
		Assert.Equal(expected.w, actual.w, 4);
	}
}
