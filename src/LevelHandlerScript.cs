/*
 * Drives the level select screen. It locks all 30 level buttons, then unlocks each one whose saved
 * total{n}Levels flag is 1. Clicking a level saves CurrentLevel and loads the gameplay scene that
 * reads it, and the left and right arrows switch between two pages of buttons.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class LevelHandlerScript : MonoBehaviour {
	public GameObject[] locks;
	private int levelno;
	public static bool isRewardedVideoClicked;
	private int currentLevel;
	public GameObject leftbutton;
	public GameObject rightbutton;
	public GameObject level1;
	public GameObject level2;

	void Start () {
		currentLevel = 1;

		if (PlayerPrefs.GetInt ("Music", 1) == 1) {
			GameObject.Find ("BgMusic").GetComponent<AudioSource> ().Play ();
		}

		if (PlayerPrefs.GetInt ("Music", 1) == 2) {
			GameObject.Find ("BgMusic").GetComponent<AudioSource> ().Stop ();
		}


		Time.timeScale = 1;
		for (int i = 0; i < 30; i++) {
			locks [i].SetActive (true);
		}

		// Writing the flag for level 1 keeps the first level unlocked even on a fresh install.
		PlayerPrefs.SetInt ("total" + 1 + "Levels", 1);
		for (int j = 1; j <= 30; j++) {
			if (PlayerPrefs.GetInt ("total" + j + "Levels") == 1) {
				locks [j - 1].SetActive (false);
				print ("here");
			} else {
				locks [j - 1].SetActive (true);
				print ("here");
			}
		}
		isRewardedVideoClicked = false;


		leftbutton.SetActive (false);


	}


	public void levelButtonClicked(int levelNo)
	{
		PlayerPrefs.SetInt ("CurrentLevel",levelNo);

		RiseSdk.Instance.ShowAd("passlevel");
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
		print (levelNo);
		// Every level loads this same scene, and GameplayScript picks the level content from the
		// saved CurrentLevel.
		Application.LoadLevel ("Level1");
	}

	public void backButtonClicked()
	{
		gameObject.SetActive (false);
	}
	//left and right buttons here!!

	public void leftbuttonCLicked(){
		leftbutton.SetActive (false);
		level2.SetActive (false);
		level1.SetActive (true);
		rightbutton.SetActive (true);
	}
	public void rightbuttonCLicked(){
		leftbutton.SetActive (true);
		level2.SetActive (true);
		level1.SetActive (false);
		rightbutton.SetActive (false);

	}

}
