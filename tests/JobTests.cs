using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	StringWriter output = new StringWriter ();

	// Loads a scene of the example on a fresh prefs file holding the given prefs; the console is kept in output.
	string Load (string scene, params (string key, int value)[] prefs)
	{
		PlayerPrefs.path = Path.GetTempFileName ();
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt (key, value);
		Console.SetOut (output);
		Program.Register ();
		Application.LoadLevel (scene);
		return Program.Status ();
	}

	static bool Shown (string name) => Program.Named (name).activeSelf;

	[Fact]
	public void LevelMenuOpensWithLocksAndMusic ()
	{
		Load ("MainMenu");
		Assert.Contains ("BgMusic plays", output.ToString ());
		Assert.False (Shown ("Lock1"));
		Assert.All (Enumerable.Range (2, 29), i => Assert.True (Shown ("Lock" + i)));
		Assert.False (Shown ("LeftButton"));
	}
}
