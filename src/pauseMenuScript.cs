using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Pauses by setting timeScale to 0, which stops deltaTime based movement and scaled waits.
/// </summary>
public class pauseMenuScript : MonoBehaviour
{
    /// <summary>
    /// Static, so the flag outlives a scene reload while timeScale is reset only by resumeGame.
    /// </summary>
    public static bool gameIsPaused = false;

    public GameObject mainGameCanvas;
    public GameObject pauseMenuUI;      //pause menu canvas
    public GameObject pauseGameButton;  //button to call pause function
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(CrossPlatformInputManager.GetButtonDown("pauseButton") && gameIsPaused == false)
        {
            pauseGame();
        }
        else if(CrossPlatformInputManager.GetButtonDown("resumeButton") && gameIsPaused == true)
        {
            resumeGame();
        }

    }
    public void resumeGame()        //function for activing and deactivating the pause menu
    {
        pauseGameButton.SetActive(true);
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        gameIsPaused = false;
        mainGameCanvas.SetActive(true);
    }
    public void pauseGame()
    {
        mainGameCanvas.SetActive(false);
        pauseGameButton.SetActive(false);
        pauseMenuUI.SetActive(true);
        // Unscaled code keeps running, so Update still reads the resume button.
        Time.timeScale = 0f;
        gameIsPaused = true;
    }
}
