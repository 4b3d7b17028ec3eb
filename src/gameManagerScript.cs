using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Tracks lives, shows the lives icons and speed button, and stops spawning and scoring on a hit or
/// on death.
/// </summary>
public class gameManagerScript : MonoBehaviour
{
    //what is the purpose of this script?
    //keep track of player lives left, reset game when lives are 0
    //disable certain sprites when they are not meant to be seen - UI canvas, pane base and inner window
    //track if the player has hit a powerup on score milestones - extra life
    //settting the kill conditions, which involves killing all spawners and moving trackers

    public int livesLeft;                               //the amount of extra lives
    public GameObject playerObject;                     //the player game object
    private Vector3 playerStartPosition;                //the player's starting position after a revive - this is set as the level starts
    public GameObject mainCanvas;                       //main canvas that holds score
    public GameObject[] bodyParts;                      //pool of kims body parts - broken off pieces after being hit
    public GameObject mainPlayerSprite;                 //default sprite for the player
    public GameObject pauseMenuCanvas;                  //pause menu UI
    public GameObject deathMenuScreen;                  //end game canvas
    public GameObject regularScoreText;                 //score text in top right corner

    public GameObject scoreManagerObject;               //score manager object and reference
    private scoreManagerScript smScript;

    public GameObject rocketSpawner;                    //rocket spawner and reference
    private rockSpawner rSpawner;

    public GameObject despawnerObject;                  //despanwer and reference
    private despawner despawnerScript;

    public ParticleSystem kimSpawnPuff;                 //particle control

    public GameObject brokenKim;                        //object containing all possible body parts

    public Image[] extraLivesIcons;                     //array containing lives in respective ui element in the top left
    public GameObject[] currentActiveNukes;             //array containing all nukes currently in game

    //individual powerup trackers in the top left UI
    public Image plusOneLife;
    public Image plusTwoLife;
    public Image plusThreeLife;
    public bool hasSuperSpeed;

    // -- EVENTS --
    public delegate void playerDeathState();                
    public static event playerDeathState playerHasDied;

    public delegate void nukeContact();
    public static event nukeContact playerHit;

    public Button speedButton;              //superspeed button, corrseponding to the one in lerpmove movement script
    
    
   //subscribe to score manager events
    private void OnEnable()
    {
        plusOneLife.enabled = false;
        plusTwoLife.enabled = false;
        plusThreeLife.enabled = false;
        // Subscribing in OnEnable and removing in OnDisable keeps static events from calling
        // destroyed objects after a scene reload.
        scoreManagerScript.firstMileStone += addFirstLife;
        scoreManagerScript.secondMileStone += addSecondLife;
        scoreManagerScript.thirdMileStone += addThirdLife;

        lerpMove.hitSuperSpeed += setHasSuperSpeedBool;
        // A pickup shows the button and a use hides it.
        lerpMove.usedSuperSpeed += clearHasSuperSpeedBool;
    }
     private void OnDisable()
    {
        scoreManagerScript.firstMileStone -= addFirstLife;
        scoreManagerScript.secondMileStone -= addSecondLife;
        scoreManagerScript.thirdMileStone -= addThirdLife;

        lerpMove.hitSuperSpeed -= setHasSuperSpeedBool;
        lerpMove.usedSuperSpeed -= clearHasSuperSpeedBool;
    }
    private void Awake()
    {
        bodyParts = GameObject.FindGameObjectsWithTag("kimBodyPart");
    }
    private void Start()
    {
        speedButton.image.gameObject.SetActive(false);
        speedButton.enabled = false;
        playerStartPosition = playerObject.transform.position;
        rSpawner = rocketSpawner.GetComponent<rockSpawner>();
        despawnerScript = despawnerObject.GetComponent<despawner>();
        // Starts at one life; milestones add more and a hit takes one away.
        livesLeft = 1;
    }
    void Update()
    {
        checkIfDead();
        if(hasSuperSpeed)
        {
            speedButton.image.gameObject.SetActive(true);
            speedButton.enabled = true;
        }
        else
        {
            speedButton.image.gameObject.SetActive(false);
            speedButton.enabled = false;
        }
    }
    void checkIfDead()  //main function to trigger end game
    {
        // Checked every frame, so playerHasDied and setDeathConditions run each frame while no
        // lives are left; two hits in one frame can take lives below zero.
        if(livesLeft <= 0)
        {
            // Throws NullReferenceException if no handler is subscribed, such as when no score
            // manager is enabled.
            playerHasDied();        //event being triggered - saves the high score in the score manager script
            setDeathConditions();       //sets spawner trackers and enemy launcher to false
            if(deathMenuScreen != null)
            {
                // The activeSelf check makes the death screen open only once.
                if(deathMenuScreen.activeSelf == false)     //if the end game canvas is not showing, show it
                {
                    StartCoroutine("deathTimer");
                    mainCanvas.SetActive(false);
                    deathMenuScreen.SetActive(true);
                }
            }
        }
    }
    public void hitPlayer()     //universal hit method called when player fails to clear the next nuke
    {
        playerHit();        //event being triggered - spawns the broken kim effect in the shatter manager script
        StartCoroutine("hitVibration");     //vibrate effect as well
        // At zero the revive is skipped and checkIfDead ends the game on the next frame.
        livesLeft--;
        if(livesLeft >= 1)
        {
            StartCoroutine("resetWhileAlive");
        }
        // Runs after the decrement, so with lives at 2 it hides the second extra-life icon.
        clearPowerup();         //only clear the next hightest powerup, not them all
        Debug.Log("player hit");
    }
    void clearPowerup()              //update the UI icon for lives left in the top left
    {
        // Each icon matches a life count: with 3 lives left the third icon goes, with 1 the first.
        if(livesLeft == 3 && plusThreeLife.enabled == true)
        {
            plusThreeLife.enabled = false;
        }
        else if(livesLeft == 2 && plusTwoLife.enabled == true)
        {
            plusTwoLife.enabled = false;
        }
        else if(livesLeft == 1 && plusOneLife.enabled == true)
        {
            plusOneLife.enabled = false;
        }
    }
   
    // --- triggered when player reaches the first score milestone ---
    void addFirstLife()
    {
        Debug.Log("1ST");
        livesLeft += 1;
        plusOneLife.enabled = true;
    }
   
    // --- triggered when player reaches the second score milestone ---
    void addSecondLife()
    {
        Debug.Log("2ND");
        livesLeft += 1;
        // Fills the lowest free icon slot, so icons stay packed from the first.
        if (plusOneLife.enabled == true)
        {
            plusTwoLife.enabled = true;
        }
        else
        {
            plusOneLife.enabled = true;
        }

    }
   
    // --- triggered when player reaches the third score milestone ---
    void addThirdLife()
    {
        Debug.Log("3RD");
        livesLeft += 1;
        if(plusOneLife.enabled == true && plusTwoLife.enabled == true)
        {
            plusThreeLife.enabled = true;
        }
        else if(plusOneLife.enabled == true)
        {
            plusTwoLife.enabled = true;
        }
        else
        {
            plusOneLife.enabled = true;
        }
    }
    void setHasSuperSpeedBool()     //ui icon shows if player has super speed button
    {
        hasSuperSpeed = true;
    }
    void clearHasSuperSpeedBool()   //ui icon hides once the super speed is used
    {
        hasSuperSpeed = false;
    }


    // --- called upon death ---
    void setDeathConditions()
    {
        regularScoreText.SetActive(false);
        despawnerScript.isTrackingScore = false;
        rSpawner.isSpawning = false;
        mainPlayerSprite.SetActive(false);
        playerObject.GetComponent<BoxCollider2D>().enabled = false;
    }
    IEnumerator stopAndRestart()
    {
        despawnerScript.isTrackingScore = false;
        rSpawner.isSpawning = false;
        playerObject.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(2);
        // The scene name must match the build settings exactly, space included.
        SceneManager.LoadSceneAsync("game scene");
    }
   
    IEnumerator resetWhileAlive()       //called when hit with lives still left
    {
        // Scoring, spawning and the collider are all off for two seconds so no hit or score counts
        // during the revive.
        mainPlayerSprite.SetActive(false);
        despawnerScript.isTrackingScore = false;
        playerObject.GetComponent<BoxCollider2D>().enabled = false;
        rSpawner.isSpawning = false;
        yield return new WaitForSeconds(2);
        for (int i = 0; i < bodyParts.Length; i++)
        {
            bodyParts[i].SetActive(false);
        }
        // The player is put back at the position stored in Start, undoing any side step.
        playerObject.transform.position = playerStartPosition;
        playerObject.GetComponent<BoxCollider2D>().enabled = true;
        kimSpawnPuff.Play();
        mainPlayerSprite.SetActive(true);
        rSpawner.isSpawning = true;
        despawnerScript.isTrackingScore = true;
    }
   
    IEnumerator hitVibration()      //two quick vibrations when hit occurs
    {
        Vibration.Vibrate(10);
        yield return new WaitForSeconds(0.1f);
        Vibration.Vibrate(10);
    }
    IEnumerator deathTimer()
    {
        yield return new WaitForSeconds(1.5f);
        
    }
}
