using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

public class restartButtonScript : MonoBehaviour
{
    private GameObject audioManager;
    private AudioManager am;
    private void OnEnable()
    {
        // Looked up on every enable so the reference follows the audio object.
        audioManager = GameObject.FindGameObjectWithTag("audioManager");
        am = audioManager.GetComponent<AudioManager>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Repeats the OnEnable lookup; throws if OnEnable found no audio object.
        am = audioManager.GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
        if (CrossPlatformInputManager.GetButtonDown("restartButton"))       //press this button from the end game canvas to restart:
        {
            
            am.Play("mutedButton1");
            // Restarts without resetting timeScale.
            SceneManager.LoadSceneAsync("game scene");
        }
    }
}
