/*
 * Pauses by setting Time.timeScale to 0 and showing its own object. Resume, restart and home set
 * timeScale back to 1, which is needed because timeScale persists across scene loads.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {

	public static bool isGamePaused;
	// Use this for initialization
	void Start () {

		isGamePaused = false;
	}

	public void pauseButtonClicked(){
		RiseSdk.Instance.ShowAd("passlevel");
		Time.timeScale=0;
		this.gameObject.SetActive (true);
		isGamePaused = true;
		print("here");

	}

	public void resumeButonClicked(){
		gameObject.SetActive (false);
		Time.timeScale = 1;
		isGamePaused =	false;
	}

	public void restartButtonClicked(){
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
		isGamePaused = false;
	}

	public void homebuttonclicked(){
		Application.LoadLevel ("MainMenu");
		Time.timeScale = 1;
		isGamePaused = false;
	}

}
