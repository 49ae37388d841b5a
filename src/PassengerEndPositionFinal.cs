/*
 * Checks each frame whether the player is inside both parking triggers. While it is, the material
 * turns green and the border shows, and once the vehicle input also reports parking, the level is
 * completed a single time.
 */
using UnityEngine;

public class PassengerEndPositionFinal : MonoBehaviour {
	private bool isfrontOk;
	private bool isBackOk;
	public Material Parking;
	private GameObject parkingBorder;
	public bool t0;
	public bool t2;
	private GameplayScript gameplay;
	private bool complete;
	void Awake(){
		// Find only sees active objects, so the border must be looked up before it is hidden.
		parkingBorder =GameObject.Find ("Parkingborder");
		parkingBorder.SetActive (false);
	}
	// Use this for initialization
	void Start () {
		isfrontOk = false;
		isBackOk = false;
		complete = false;
	}

	// Update is called once per frame
	void Update () {
		if (!complete) {
			if (t0 && t2) {
				Parking.color = Color.green;
				parkingBorder.SetActive (true);
				if (EVP.VehicleStandardInput.isparking) {
					// car is exactly in driveway

					showGameComplete ();
					complete = true;



				}


			} else {
				parkingBorder.SetActive(false);
				Parking.color = Color.black;
			}
		}

	}
	private void showGameComplete(){
		FindObjectOfType<GameplayScript> ().HideGameButtons ();
		FindObjectOfType<GameplayScript> ().ShowGameComplete ();
	}

}
