using UnityEngine;

public class despawner : MonoBehaviour
{
    public GameObject scoreManager;
    //pool 1 - rockets for score
    //pool 2 - pickup bottles for current score up
    public bool isTrackingScore;
    // Start is called before the first frame update
    void Start()
    {
        isTrackingScore = true;
    }
    private void OnTriggerEnter2D(Collider2D collision)     //check objects going into trigger
    {
        switch (collision.gameObject.tag)
        {
            // Only player rockets score; background rockets are just returned to the pool.
            case ("rocket"):
                AddToScore();
                simplePool.Despawn(collision.gameObject);   //despawn the rocket in the pool
                break;
            case ("bgRocket"):
                Debug.Log("bg nuke detected");
                simplePool.Despawn(collision.gameObject); //despawn the bg rocket in the pool
                break;
            default:
                break;
        }
    }
    private void AddToScore()       //add to player's score after passing through despaner
    {
        // Off during revive and after death, so rockets passing then give no points.
        if (isTrackingScore == true)
        {
            // Each rocket adds 10.
            scoreManager.GetComponent<scoreManagerScript>().myScore += 10;
        }
        else if(isTrackingScore == false)
        {
            return;
        }
    }
}
