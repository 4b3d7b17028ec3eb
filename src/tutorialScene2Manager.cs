using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;
using UnityEngine.SceneManagement;

public class tutorialScene2Manager : MonoBehaviour {

	public GameObject audioManager; //audio manager
	AudioManager am; //audio script

	// Use this for initialization
	void Start () {

		 //assign our values
		audioManager = GameObject.FindGameObjectWithTag ("audioManager"); 

        //perform an audio check
		if (audioManager != null) {
			// am stays null when no audioManager is tagged, and every Play call checks for that.
			am = audioManager.GetComponent<AudioManager> ();
		}
	}


    //check inputs
    void Update () {

		// GetButtonDown is true only on the frame of the press. The else-if handles at most one
		// button per frame.
		if (CrossPlatformInputManager.GetButtonDown ("homeButton")) {

			if (am != null) {
				am.Play ("mutedButton1");	
			}

			SceneManager.LoadScene ("mainMenuScene");

		} else if (CrossPlatformInputManager.GetButtonDown ("nextButton")) {

			if (am != null) {
				am.Play ("mutedButton1");	
			}

			// nextButton also leads to the main menu, the same as homeButton.
			SceneManager.LoadScene ("mainMenuScene");

		}

	}//endupdate	
}//endclass
