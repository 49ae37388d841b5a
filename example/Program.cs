// The start: plays the engine's part for the game's scripts. It registers and builds the two scenes (the engine's
// scene files are not here), loads MainMenu, then runs a typed command and one frame a line, and prints a status line.
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		// Register must come first: LoadLevel looks the name up in Application.scenes, and a name
		// not registered there throws.
		Register ();
		Application.LoadLevel ("MainMenu");
		Console.WriteLine (Status ());
		string line;
		// Stops at end of input, where ReadLine gives null.
		while ((line = Console.ReadLine ()) != null)
			Console.WriteLine (Run (line));
	}

	public static void Register ()
	{
		// This order is the build order: MainMenu is index 0 and Level1 index 1, which Status and
		// LoadLevel by number rely on.
		Application.scenes["MainMenu"] = MainMenu;
		Application.scenes["Level1"] = Level1;
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject (name, parent);
		g.SetActive (active);
		return g;
	}

	static void MainMenu ()
	{
		Make ("BgMusic").AddComponent<AudioSource> ();
		Make ("Loading").AddComponent<Image> ().enabled = false;
		var menu = Make ("LevelMenu");
		var levels = menu.AddComponent<LevelHandlerScript> ();
		levels.level1 = Make ("Page1", menu);
		levels.level2 = Make ("Page2", menu, false);
		// Locks 1 to 15 hang under Page1 and 16 to 30 under Page2, which starts hidden, so Lock16
		// appears only once Page2 shows.
		levels.locks = Enumerable.Range (1, 30).Select (i => Make ("Lock" + i, i <= 15 ? levels.level1 : levels.level2)).ToArray ();
		levels.leftbutton = Make ("LeftButton", menu);
		levels.rightbutton = Make ("RightButton", menu);
	}

	static void Level1 ()
	{
		Make ("BgMusic").AddComponent<AudioSource> ();
		var positions = Make ("CarPositionHandlers");
		for (int i = 1; i <= 31; i++)
			Make ("CarPosition" + i, positions, false);
		var hud = Make ("HUD");
		var game = hud.AddComponent<GameplayScript> ();
		// Index 4 is GearShifter, the parent given to GearSlider on the next line.
		game.GameButtons = new[] { "SteerLeft", "SteerRight", "SteeringWheel", "Pedals", "GearShifter" }.Select (n => Make (n, hud)).ToArray ();
		Make ("GearSlider", game.GameButtons[4]).AddComponent<Slider> ();
		game.GameCompleteDialog = Make ("GameCompleteDialog", null, false);
		game.GameFailDialog = Make ("GameFailDialog", null, false);
		game.RateDialogue = Make ("RateDialogue", null, false);
		Make ("PauseDialogue").AddComponent<PauseMenuScript> ();
		Make ("Parkingborder");
		var bay = Make ("ParkingBay");
		var parking = bay.AddComponent<PassengerEndPositionFinal> ();
		parking.Parking = new Material ();
		// Each trigger keeps its number in tNum and points back to the bay's component; enter and
		// exit commands address them by that number.
		for (int i = 1; i <= 2; i++) {
			var trigger = Make ("Trigger" + i, bay).AddComponent<ParkingTrigger> ();
			trigger.tNum = i;
			trigger.tManager = parking;
		}
		var car = Make ("Car");
		car.tag = "Player";
		car.AddComponent<Collider> ();
		car.AddComponent<EVP.VehicleStandardInput> ();
		Make ("Camera").AddComponent<ScreenShotScript> ();
	}

	// An object of the scene by name, inactive ones too.
	public static GameObject Named (string name) => GameObject.scene.Find (g => g.name == name);

	/// <summary>
	/// Names the scene by its index, then the active objects in creation order, as in [Level1 time
	/// 1] BgMusic CarPositionHandlers HUD.
	/// </summary>
	public static string Status () => "[" + Application.scenes.GetAt (Application.loadedLevel).Key + " time " + Time.timeScale + "] " +
		string.Join (" ", GameObject.scene.Where (g => g.activeInHierarchy).Select (g => g.name));

	// One command, then one frame (Update on every active object); returns the status line.
	public static string Run (string line)
	{
		// A missing second word throws IndexOutOfRangeException and a non-number throws from
		// int.Parse; an unknown object is skipped by ?. only in the last branch.
		var w = line.Split (' ');
		if (w[0] == "gear")
			Named ("GearSlider").GetComponent<Slider> ().value = int.Parse (w[1]);
		else if (w[0] == "enter" || w[0] == "exit")
			Named ("Trigger" + w[1]).SendMessage (w[0] == "enter" ? "OnTriggerStay" : "OnTriggerExit", Named ("Car").GetComponent<Collider> ());
		else if (w[0] == "key")
			Input.pressed = Enum.Parse<KeyCode> (w[1]);
		else if (w[0] != "frame")
			Named (w[0])?.SendMessage (w[1], w.Length > 2 ? int.Parse (w[2]) : null);
		// Copied first because a handler may add objects or load a scene, which clears the list;
		// an object hidden earlier this frame gets no Update.
		foreach (var g in GameObject.scene.ToList ())
			if (g.activeInHierarchy)
				g.SendMessage ("Update");
		// A key counts as pressed only during its own command's frame.
		Input.pressed = null;
		return Status ();
	}
}
