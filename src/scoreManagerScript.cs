using UnityEngine;

/// <summary>
/// Holds the score, raises milestone events for extra lives, and stores the best score in
/// PlayerPrefs.
/// </summary>
public class scoreManagerScript : MonoBehaviour
{
    public float myScore;           //score of the player
    public float highScore;         //not used to store high score, its stored using playerprefs
    public int firstTargetValue;
    public int secondTargetValue;
    public int thirdTargetValue;
    private bool firstMileStoneReached;
    private bool secondMileStoneReached;
    private bool thirdMileStoneReached;

    public delegate void ScoreReached();
    public static event ScoreReached firstMileStone;
    public static event ScoreReached secondMileStone;
    public static event ScoreReached thirdMileStone;
    private void OnEnable()
    {
        gameManagerScript.playerHasDied += setHighScore;
    }
    private void OnDisable()
    {
        gameManagerScript.playerHasDied -= setHighScore;
    }
    void Start()
    {
        firstMileStoneReached = false;
        secondMileStoneReached = false;
        thirdMileStoneReached = false;
        
    }

    void Update()
    {
        checkScore();
    }
    void checkScore()       //method to check if milestone has been reached, if so, go update the lives count with powerups
    {
        // The score grows by steps of 10, so a target that is not a multiple of 10 is met by the
        // first score past it.
        if (myScore >= firstTargetValue)
        {
            if(!firstMileStoneReached)
            {
                firstMileStone();
                firstMileStoneReached = true;
                // Moves the target past the third one, say third 100 plus 15 gives 115.
                firstTargetValue = thirdTargetValue + addRandomPowerupInterval();
            }
           
        }
        else
        {
            firstMileStoneReached = false;       //the target has moved past the score, so it can be reached again
        }
        if (myScore >= secondTargetValue)
        {
           if(!secondMileStoneReached)
            {
                secondMileStone();
                secondMileStoneReached = true;
                secondTargetValue = firstTargetValue + addRandomPowerupInterval();
            }
           
        }
        else
        {
            secondMileStoneReached = false;
        }
        if (myScore >= thirdTargetValue)
        {
            if(!thirdMileStoneReached)
            {
                thirdMileStone();
                thirdMileStoneReached = true;
                thirdTargetValue = secondTargetValue + addRandomPowerupInterval();
            }
           
        }
        else
        {
            thirdMileStoneReached = false;
        }
    }

    public void setHighScore()      //compares highscore every time the player has died
    {
        // Default 0 makes the first death save any positive score.
        if(myScore > PlayerPrefs.GetFloat("highScore", 0))
        {
            PlayerPrefs.SetFloat("highScore", myScore);
        }
    }
    public int addRandomPowerupInterval()       //computes a random interval for updating the next targetvalue for powerup
    {
        // The int overload excludes the upper bound, so the interval is 5 to 24.
        return Random.Range(5,25);
    }
}
