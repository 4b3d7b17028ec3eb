/*
 * Copies the score manager's current score into this object's TextMeshPro text every frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class scoreScript : MonoBehaviour
{
    public Text scoreText;
    public GameObject _scoreManager;
    private TextMeshProUGUI scoreTextMesh;

    public int Score;

    private void Start()
    {
        scoreTextMesh = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // The score manager component is fetched anew each frame rather than cached.
        scoreTextMesh.text = _scoreManager.GetComponent<scoreManagerScript>().myScore.ToString();
    }
}
