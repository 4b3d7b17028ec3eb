using TMPro;
using UnityEngine;

public class highScoreScript : MonoBehaviour
{
    public TextMeshProUGUI highScoreDisplay;
    public GameObject _scoreManager;

    private void Start()
    {
    }
    private void Update()
    {
        // Update runs only on enabled components, so this check always passes.
        if(isActiveAndEnabled)          //where the high score is shown on the end screen to the right of kim
        {
            // Shows the score of this run, not the saved best.
            highScoreDisplay.text = "your score: " + _scoreManager.GetComponent<scoreManagerScript>().myScore.ToString();
        }
    }
}
