/*
 * Runs one level of the driving game. On wake it creates the saved level's prefab and turns on the
 * matching car start position. On start it resets the static flags, wires the gear slider and
 * shows the controls. Other scripts end the run through HideGameButtons, ShowGameComplete or
 * ShowGameOver, and completion saves the unlock flag that the level select screen reads.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour
{
	//managin ingame buttons here!!
	public  GameObject[] GameButtons;//contains steering , pedal , gear object..

	
	//these variables are used to determine whether the user is currently playing the game ..etc..
	public static bool isGameStarted ;
	public static bool isGameComplete ;
	// these dialogues will be shown when a user successfully completes a mission (or) fails to complete it ..
	public  GameObject GameCompleteDialog;
	public  GameObject GameFailDialog;

	private GameObject env;

	public  GameObject RateDialogue;
	private Transform LevelsCounter;
	private bool isFocus;
	public Image ParkingIndicator;
	public GameObject parkingBorder;
	//gearShifter here
	private int gearDirection;
	private Slider gearSlider;
	private EVP.VehicleStandardInput vInput;
	public void Awake(){
		LevelsCounter = GameObject.Find("CarPositionHandlers").transform;
		isFocus= false;
		// With CurrentLevel 4 this loads the Resources asset "Level 4" and enables child index 3
		// of CarPositionHandlers; a missing key falls back to level 1.
		env = Instantiate (Resources.Load("Level "+PlayerPrefs.GetInt("CurrentLevel",1))) as GameObject;
		LevelsCounter.GetChild (PlayerPrefs.GetInt ("CurrentLevel", 1)-1).gameObject.SetActive (true);
		print(PlayerPrefs.GetInt("CurrentLevel"));
	}

	// Use this for initialization
	void Start ()
	{
		//start off with pedals , steering , gearshifter , parkingbrake buttons
		Time.timeScale = 1;
		// Static flags keep their values across scene loads, so each reload of the level resets
		// them here.
		isGameStarted = false;
		isGameComplete = false;
		gearSlider = gameObject.GetComponentInChildren<Slider>();
		gearSlider.onValueChanged.AddListener(a=>{ChangeGear();});

		// A Music value of 0, the default here, plays the background track; any other value stops
		// it.
		if (PlayerPrefs.GetInt ("Music", 0) == 0) {
			GameObject.Find ("BgMusic").GetComponent<AudioSource> ().Play ();
		} else {
			GameObject.Find ("BgMusic").GetComponent<AudioSource> ().Stop ();
		}

		// GameObject.Find only returns active objects, so the pause dialogue must be active in the
		// scene when this runs for it to be found and hidden.
		GameObject.Find ("PauseDialogue").SetActive (false);

		ShowGameButtons ();
	}

	public void HideGameButtons ()
	{
		foreach (GameObject go in GameButtons) {
			go.SetActive(false);
		}
	}

	public void ShowGameButtons ()
	{
		Time.timeScale = 1;
		isGameStarted = true;

		foreach (GameObject go in GameButtons) {
			go.SetActive(true);
		}
		// Controllers picks the layout by index into GameButtons: 0 hides entries 0 to 2, 1 shows
		// only 0 and 1, and 2 (the default) shows only 2, while later entries stay on from the
		// loop above.
		if (PlayerPrefs.GetInt ("Controllers", 2) == 0) {
			GameButtons [0].SetActive (false);
			GameButtons [1].SetActive (false);
			GameButtons [2].SetActive (false);
			print (PlayerPrefs.GetInt ("Controllers"));
		}
		if (PlayerPrefs.GetInt ("Controllers", 2) == 2) {
			GameButtons [0].SetActive (false);
			GameButtons [1].SetActive (false);
			GameButtons [2].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Controllers", 2) == 1) {
			GameButtons [0].SetActive (true);
			GameButtons [1].SetActive (true);
			GameButtons [2].SetActive (false);
			print (PlayerPrefs.GetInt ("Controllers"));
		}
	}

	public void ShowGameOver ()
	{
		isGameComplete = true;
		HideGameButtons ();
		GameFailDialog.SetActive (true);
	}

	public void ShowGameComplete ()
	{
		int CurrentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);

		if (CurrentLevel == 3) {
				//show rate dialogue
				RateDialogue.SetActive (true);
		}

		if (CurrentLevel <= 30) {											//next level unblocked when the current level is completed
			CurrentLevel++;
		}

		// Completing level 5 stores CurrentLevel 6 and total6Levels = 1, the flag
		// LevelHandlerScript checks to unlock level 6.
		PlayerPrefs.SetInt ("CurrentLevel", CurrentLevel);							//unblocks the next level 
		PlayerPrefs.SetInt ("total" + CurrentLevel + "Levels", 1);

		isGameComplete = true;

		HideGameButtons ();


		GameCompleteDialog.SetActive (true);

	}

	public void restartButtonClicked(){
		bool isAvialable	= RiseSdk.Instance.HasRewardAd();
		// The scene reloads only when the SDK reports a reward ad. timeScale is reset because it
		// is global and persists across loads.
		if(isAvialable){
			RiseSdk.Instance.ShowRewardAd(1);
			Application.LoadLevel(Application.loadedLevel);
			Time.timeScale = 1;

		}


	}

	public void ratebuttonClicked()
	{
		RateDialogue.SetActive (false);
	}

	public void notnowclicked()
	{
		RateDialogue.SetActive (false);
	}
	//gearshifter here

	public void ChangeGear () {

		// Slider values 0 to 3 map to drive, neutral, reverse and park on the first
		// VehicleStandardInput found; any other value is ignored.
		if (gearSlider.value == 0)
		{	
			//DRIVE here!!
			FindObjectOfType<EVP.VehicleStandardInput> ().driveButtonClicked ();
		} 
		else if (gearSlider.value==1)
		{
			FindObjectOfType<EVP.VehicleStandardInput> ().NeutralButtonCLicked ();
		} 
		else if (gearSlider.value==2)
		{
			FindObjectOfType<EVP.VehicleStandardInput> ().reverseButtonClicked ();
		} 

		else if (gearSlider.value==3)
		{
			FindObjectOfType<EVP.VehicleStandardInput> ().ParkingButtonClicked ();
		}
	}
}
