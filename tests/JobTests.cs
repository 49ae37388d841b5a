using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// xUnit makes a new class instance for each test, so each test reads only the console text it
	/// produced itself.
	/// </summary>
	StringWriter output = new StringWriter ();

	// Loads a scene of the example on a fresh prefs file holding the given prefs; the console is kept in output.
	string Load (string scene, params (string key, int value)[] prefs)
	{
		// GetTempFileName creates an empty file, which reads as no prefs at all, so no key carries
		// over from an earlier test.
		PlayerPrefs.path = Path.GetTempFileName ();
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt (key, value);
		// Reset here because one test turns the ad off and the flag is static.
		RiseSdk.Instance.rewardAdReady = true;
		// Redirected before the scene loads, so lines printed during Awake and Start, such as
		// BgMusic plays, are captured too.
		Console.SetOut (output);
		Program.Register ();
		Application.LoadLevel (scene);
		return Program.Status ();
	}

	/// <summary>
	/// Reads activeSelf, not activeInHierarchy: Lock16 counts as shown even while its parent Page2
	/// is hidden.
	/// </summary>
	static bool Shown (string name) => Program.Named (name).activeSelf;

	static void Park (int gear = 3)
	{
		// Gear 3 is parking, as the gear test shows, and each zone is entered in its own frame.
		foreach (var command in new[] { "gear " + gear, "enter 1", "enter 2" })
			Program.Run (command);
	}

	[Fact]
	public void LevelMenuOpensWithLocksAndMusic ()
	{
		Load ("MainMenu");
		Assert.Contains ("BgMusic plays", output.ToString ());
		Assert.False (Shown ("Lock1"));
		// Range (2, 29) gives locks 2 to 30, so every lock but the first is expected to show.
		Assert.All (Enumerable.Range (2, 29), i => Assert.True (Shown ("Lock" + i)));
		Assert.False (Shown ("LeftButton"));
	}

	[Fact]
	public void LevelMenuPagesSwapAndBackHidesTheMenu ()
	{
		Load ("MainMenu");
		Assert.Contains ("Page2 Lock16", Program.Run ("LevelMenu rightbuttonCLicked"));
		Assert.False (Shown ("Page1") || Shown ("RightButton") || !Shown ("LeftButton"));
		Assert.Contains ("Page1 Lock2", Program.Run ("LevelMenu leftbuttonCLicked"));
		Assert.False (Shown ("Page2") || Shown ("LeftButton") || !Shown ("RightButton"));
		// Once the menu is hidden, all its children drop out of the status; Loading still shows
		// there because its object is active, even though its Image is disabled.
		Assert.EndsWith ("] BgMusic Loading", Program.Run ("LevelMenu backButtonClicked"));
	}

	[Fact]
	public void ChoosingALevelStoresItAndLoadsTheLevelScene ()
	{
		Load ("MainMenu");
		var loading = GameObject.Find ("Loading").GetComponent<Image> ();
		// The scene loads inside the command, so the status returned by that same run already
		// names Level1.
		Assert.StartsWith ("[Level1 ", Program.Run ("LevelMenu levelButtonClicked 4"));
		Assert.Equal (4, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.True (loading.enabled);
		Assert.Contains ("ad passlevel", output.ToString ());
	}

	[Fact]
	public void LevelStartsWithItsCarPositionPlaceholderAndMusic ()
	{
		Load ("Level1", ("CurrentLevel", 4));
		// The clone's name comes from the stub Resources.Load naming the object by its path and
		// Instantiate adding (Clone).
		Assert.True (Shown ("CarPosition4") && Shown ("Level 4(Clone)"));
		Assert.False (Shown ("CarPosition3") || Shown ("PauseDialogue"));
		Assert.Contains ("BgMusic plays", output.ToString ());
	}

	[Theory]
	[InlineData (0, "")]
	[InlineData (1, " SteerLeft SteerRight")]
	[InlineData (2, " SteeringWheel")]
	public void ControlsFollowTheControllersPref (int controllers, string shown)
	{
		// The status lists active objects in creation order, so Controllers 0 leaves only HUD
		// Pedals, with no steering button between them.
		Assert.Contains ("HUD" + shown + " Pedals", Load ("Level1", ("Controllers", controllers)));
	}

	[Fact]
	public void GearSliderSetsDriveNeutralReverseAndParking ()
	{
		Load ("Level1");
		// Every other step returns to 3, so each of the other gears is checked right after parking
		// was on.
		foreach (var gear in new[] { 3, 0, 3, 1, 3, 2 }) {
			Program.Run ("gear " + gear);
			Assert.Equal (gear == 3, EVP.VehicleStandardInput.isparking);
		}
	}

	[Fact]
	public void ParkingInParkingGearCompletesTheLevelOnce ()
	{
		Load ("Level1", ("CurrentLevel", 5));
		Park ();
		Program.Run ("frame");
		Assert.True (Shown ("GameCompleteDialog"));
		Assert.False (Shown ("Pedals"));
		// Finishing level 5 stores 6 as the next level and records 1 under total6Levels.
		Assert.Equal (6, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("total6Levels"));
	}

	[Fact]
	public void BayTurnsGreenWithBothZonesAndBlackWhenOneIsLeft ()
	{
		Load ("Level1");
		var bay = Program.Named ("ParkingBay").GetComponent<PassengerEndPositionFinal> ();
		// Gear 0 with both zones entered turns the bay green but must not complete the level.
		Park (0);
		Assert.Equal (Color.green, bay.Parking.color);
		Assert.True (Shown ("Parkingborder"));
		Assert.False (Shown ("GameCompleteDialog"));
		Program.Run ("exit 1");
		Assert.Equal (Color.black, bay.Parking.color);
		Assert.False (Shown ("Parkingborder"));
	}

	[Fact]
	public void LevelStopsRisingAt31WithNoRatePrompt ()
	{
		Load ("Level1", ("CurrentLevel", 31));
		Park ();
		Assert.Equal (31, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.False (Shown ("RateDialogue"));
	}

	[Fact]
	public void RatePromptAfterLevel3ClosesByRateAndByNotNow ()
	{
		// Each pass reloads the level with level 3 finished, so both ways of closing start from
		// the same shown prompt.
		foreach (var close in new[] { "ratebuttonClicked", "notnowclicked" }) {
			Load ("Level1", ("CurrentLevel", 3));
			Park ();
			Assert.True (Shown ("RateDialogue"));
			Program.Run ("HUD " + close);
			Assert.False (Shown ("RateDialogue"));
		}
	}

	[Fact]
	public void GameOverShowsTheFailDialogueAndRetryReloadsTheLevel ()
	{
		Load ("Level1");
		Program.Run ("HUD ShowGameOver");
		Assert.True (Shown ("GameFailDialog"));
		Assert.False (Shown ("Pedals"));
		Program.Run ("HUD restartButtonClicked");
		Assert.False (Shown ("GameFailDialog"));
		Assert.Contains ("reward ad 1", output.ToString ());
	}

	[Fact]
	public void RetryDoesNothingWithoutARewardAd ()
	{
		Load ("Level1");
		Program.Run ("HUD ShowGameOver");
		// Turned off only after game over, so the restart finds no reward ad ready.
		RiseSdk.Instance.rewardAdReady = false;
		Program.Run ("HUD restartButtonClicked");
		Assert.True (Shown ("GameFailDialog"));
	}

	[Fact]
	public void PauseResumeRestartAndHome ()
	{
		Load ("Level1");
		Assert.StartsWith ("[Level1 time 0]", Program.Run ("PauseDialogue pauseButtonClicked"));
		Assert.True (Shown ("PauseDialogue"));
		Assert.Contains ("ad passlevel", output.ToString ());
		Assert.StartsWith ("[Level1 time 1]", Program.Run ("PauseDialogue resumeButonClicked"));
		Assert.False (Shown ("PauseDialogue"));
		Program.Run ("HUD ShowGameOver");
		Program.Run ("PauseDialogue pauseButtonClicked");
		Assert.StartsWith ("[Level1 time 1]", Program.Run ("PauseDialogue restartButtonClicked"));
		Assert.False (Shown ("PauseDialogue") || Shown ("GameFailDialog"));
		Assert.StartsWith ("[MainMenu time 1]", Program.Run ("PauseDialogue homebuttonclicked"));
	}

	[Fact]
	public void KeyFSavesAScreenshotAtTwiceTheSizeCountingOnFromThePrefs ()
	{
		Load ("Level1", ("ImageName", 6));
		// Deleted first, so a screenshot left by an earlier run cannot pass the test.
		File.Delete ("Image7.png");
		// The press lasts only this command's frame, so the screenshot is taken here; the stored
		// ImageName 6 gives Image7.png.
		Program.Run ("key F");
		Program.Run ("frame");
		Assert.True (File.Exists ("Image7.png"));
		Assert.Contains ("screenshot Image7.png x2", output.ToString ());
		Assert.Equal (7, PlayerPrefs.GetInt ("ImageName"));
	}
}
