/*
 * Reloads the game scene asynchronously when the reset button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

public class resetScript : MonoBehaviour
{
    private void Update()
    {
        if (CrossPlatformInputManager.GetButtonDown("resetButton"))
        {
            SceneManager.LoadSceneAsync("game scene");
        }
    }
}
