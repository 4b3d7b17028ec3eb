using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;
using UnityEngine.SceneManagement;

public class tutorialSceneManager : MonoBehaviour {
	
	public GameObject audioManager;
	AudioManager am;

	// Use this for initialization
	void Start () {

		audioManager = GameObject.FindGameObjectWithTag ("audioManager");

		if (audioManager != null) {
			am = audioManager.GetComponent<AudioManager> ();
		}

		// Time.timeScale carries over between scenes. Every exit path below must restore it to 1
		// before loading, or the next scene runs at a tenth of normal speed.
		Time.timeScale = .1f; //slow time down in the tutorial since there is nothing else to see
	}
	
	// Update is called once per frame
	void Update () {

		if (CrossPlatformInputManager.GetButtonDown ("nextTutorialButton")) {

			if (am != null) {
				am.Play ("mutedButton1");	
			}

			// The reset comes before LoadScene, so the new scene starts at normal speed.
			Time.timeScale = 1f; //bring time back now that we're going to be spawning rockets.
			SceneManager.LoadScene ("tutorialScene2");

		} else if (CrossPlatformInputManager.GetButtonDown ("returnHomeButton")) {

			if (am != null) {
				am.Play ("mutedButton1");	
			}

			Time.timeScale = 1f; //bring time back to normal when returning home
			SceneManager.LoadScene ("mainMenuScene");

		}
		
	}//endupdate
}//endclass
