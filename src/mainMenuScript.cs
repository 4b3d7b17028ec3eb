using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

public class mainMenuScript : MonoBehaviour
{
    private GameObject audioManager;    //looks for the persistent object for audio play
    private AudioManager am;
    public GameObject fadePanel;
    public Animator fadeAnimator;
    // Start is called before the first frame update
    void Start()
    {
        audioManager = GameObject.FindGameObjectWithTag("audioManager");
        am = audioManager.GetComponent<AudioManager>();
        fadePanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The fade starts on the same frame as the press; the scene loads after one second.
        if (CrossPlatformInputManager.GetButtonDown("mainPlayButton"))      //if play is hit, go the the game scene after a fade animation
        {
            am.Play("mutedButton1");
            print("play game");
            StartCoroutine("fadeAndPlay");
        }
        // else if chain: on a frame where reset is pressed, the social and tutorial buttons are
        // ignored.
        if (CrossPlatformInputManager.GetButtonDown("resetHighScoreButton")) //reset high score for testing
        {
            am.Play("mutedButton1");
            // Overwrites the saved best with 0.
            PlayerPrefs.SetFloat("highScore", 0);
        }
        else if (CrossPlatformInputManager.GetButtonDown("instagramSocialButton")) //link to the instagram's page
        {
            Application.OpenURL("https://www.instagram.com/beldevel/");
        }
        else if (CrossPlatformInputManager.GetButtonDown("tutorialLoaderButton")) //go to tutorial scene
        {
            am.Play("mutedButton1");
            SceneManager.LoadScene("tutorialScene1");
        }
    }

    IEnumerator fadeAndPlay()
    {
        fadePanel.SetActive(true);
        fadeAnimator.SetBool("pressedPlay", true);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("game scene");
    }
}
