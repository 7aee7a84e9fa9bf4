/*
 * Debug keys: S saves a screenshot, L saves one at twice the resolution, and D deletes the saved
 * ClearStage preference.
 */
using UnityEngine;

public class Capture : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown(KeyCode.S)){
			Application.CaptureScreenshot ("captureS.png"); 
		}
		if (Input.GetKeyDown(KeyCode.L)){
			Application.CaptureScreenshot ("captureL.png", 2); 
		}
		if (Input.GetKeyDown(KeyCode.D)){
			PlayerPrefs.DeleteKey("ClearStage"); 
		}

	}
}
