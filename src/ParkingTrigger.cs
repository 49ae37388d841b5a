/*
 * Reports whether the player is inside one of two parking zones: tNum 1 sets t0 and tNum 2 sets t2
 * on the manager while inside and clears it on exit; other values change nothing.
 */
using UnityEngine;

public class ParkingTrigger : MonoBehaviour {

	public int tNum;
	public PassengerEndPositionFinal tManager;

	void OnTriggerStay (Collider col) {
		if (col.tag == "Player") {

			if (tNum == 1) {
				tManager.t0 = true;

			} else if (tNum == 2) {

				tManager.t2 = true;

			} 


		}
	}

	void OnTriggerExit(Collider col){
		if (col.tag == "Player") {
			if (tNum == 1) {

				tManager.t0 = false;

			} else if (tNum == 2) {

				tManager.t2 = false;

			} }
		
	}


}
