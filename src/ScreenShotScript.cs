using UnityEngine;
public class ScreenShotScript : MonoBehaviour {
	private int imageName;
	public int resolutionX = 2;

	// Use this for initialization
	void Start () {
	// The counter is stored in PlayerPrefs so screenshots from earlier sessions are not
	// overwritten.
	imageName = PlayerPrefs.GetInt ("ImageName");
	}
	
	// Update is called once per frame
	void Update () {


		if (Input.GetKeyDown (KeyCode.F)) {
			imageName++;
			PlayerPrefs.SetInt ("ImageName", imageName);
			print ("meknvlkefnvldknv");
			// resolutionX is the size multiplier. With 2, the image is twice the screen size.
			Application.CaptureScreenshot ("Image" + imageName +".png",resolutionX);

		}
	}

	void OnMouseDown(){
	}



}
