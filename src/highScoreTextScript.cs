using TMPro;
using UnityEngine;
public class highScoreTextScript : MonoBehaviour
{
    public GameObject scoreManager;
    public TextMeshProUGUI highScoreText;        //tied to the high score text on the restart screen
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Read from PlayerPrefs every frame, so a reset or new best shows at once.
        highScoreText.text = "high score: " + PlayerPrefs.GetFloat("highScore", 0);
    }
}
