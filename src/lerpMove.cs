using System.Collections;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Steps the player one moveDistance left or right per press by lerping between two points, and
/// swaps sprites, ghosts and dust while a step runs.
/// </summary>
public class lerpMove : MonoBehaviour
{
    private Vector3 startPos;                       //starting position of movement
    private Vector3 endPos;                         //final position of movement

    public float lerpTime = 1;                      //lerp time value of player, the speed
    private float currentLerpTime;                  //the current lerp time value the player has
    public float moveDistance = 1;                  //how far the move takes the player
    public float standardLerpTime;                  //standard lerp time of the player, assigned from game designers in the inspector
    public float superSpeedLerpTime = 0.15f;        //lerp time when player has super speed

    public SpriteRenderer playerSpriteRenderer; //body part that the below variables make up
    public GameObject baseSprite;
    public GameObject movingRightSprite;
    public GameObject movingLeftSprite;
    public GameObject rightGhost;
    public GameObject leftGhost;

    public ParticleSystem leftDust;
    public ParticleSystem rightDust;

    private bool isMoving;                               //main bool that controls if player is lerping or not
    private bool movingRight, movingLeft, isAtTarget;    //bools that correspond to specific lerping directions
    public bool superSpeedEnabled;                      //bool that determines if player has super speed's power
    public bool superSpeedCoroutineRunning;             //bool that determines if super speed's coroutine is running
        
    public ParticleSystem spawnPuff;                    //particle of kim appearing when revived or starting the game
    //--- references ---
    public GameObject[] bodyParts;
    public GameObject gameManager;
    public gameManagerScript gmScript;
    private GameObject audioManager;
    private AudioManager am;

     void Awake()
    {
        audioManager = GameObject.FindGameObjectWithTag("audioManager");
        am = audioManager.GetComponent<AudioManager>();
        bodyParts = GameObject.FindGameObjectsWithTag("kimBodyPart");
    }
     void Start()
    {
        isAtTarget = false;

        for(int i = 0; i < bodyParts.Length; i++)
        {
            bodyParts[i].SetActive(false);
        }
        setUpExternalSprites();
        isMoving = false;
        superSpeedEnabled = false;
        superSpeedCoroutineRunning = false;
        // Copied from lerpTime here, so the inspector value of standardLerpTime is replaced by
        // whatever lerpTime holds at start.
        standardLerpTime = lerpTime;
        gmScript = gameManager.GetComponent<gameManagerScript>();
        // Awake already sets am from the same object; this assignment gives the same component
        // again.
        am = audioManager.GetComponent<AudioManager>();
    }
    void setUpExternalSprites() //they are disabled so that they dont show up as blank objects during gameplay
    {
        movingRightSprite.SetActive(false);
        movingLeftSprite.SetActive(false);

        rightDust.Stop();
        leftDust.Stop();

        rightGhost.SetActive(false);
        leftGhost.SetActive(false);
    }
    //payer uses lerpTime for a standard speed, and a reduced lerpTime for super speed from bottle powerup
   
     void Update()
    {
       // Speed changes are applied only between steps, so a step already running keeps the
       // lerpTime it started with.
       if(superSpeedEnabled && !isMoving)
        {
            if(!superSpeedCoroutineRunning)
            {
                Debug.Log("speed coroutine started");
                // Started by name, so renaming speedBottlePowerup breaks this call without a
                // compile error.
                StartCoroutine("speedBottlePowerup");
            }
        }
       else if(!superSpeedEnabled && !isMoving)
        {
            // Restores the normal step time every idle frame once super speed is off.
            lerpTime = standardLerpTime;
        }
       // While a step runs, input is not read, so a step cannot be interrupted or queued by
       // another press.
       if(isMoving)
        {
            midMoveChecks();
        }
       else if(!isMoving)
        {
            checkForInput();
        }
    }
     void midMoveChecks() //while the player is lerping, change sprites depnding on direction
    {
        if(movingRight)
        {
            baseSprite.SetActive(false);
            if (superSpeedEnabled)
            {
                rightGhost.SetActive(true);
            }
            movingRightSprite.SetActive(true);
        }
       else if(movingLeft)
        {
            baseSprite.SetActive(false);
            if(superSpeedEnabled)
            {
                leftGhost.SetActive(true);
            }
            movingLeftSprite.SetActive(true);
        }
    }
    void checkForInput()    //checks for all inputs
    {
        // Left wins when both are pressed in one frame, so only one step coroutine starts.
        if (Input.GetKeyDown(KeyCode.A) || CrossPlatformInputManager.GetButtonDown("leftButton"))
        {
            am.Play("movementSwoosh");
            moveLeft();
            Debug.Log("moving left");
        }
        else if (Input.GetKeyDown(KeyCode.D) || CrossPlatformInputManager.GetButtonDown("rightButton"))
        {
            am.Play("movementSwoosh");
            moveRight();
            Debug.Log("moving right");
        }
        if ((Input.GetKeyDown(KeyCode.S) || CrossPlatformInputManager.GetButtonDown("superSpeedButton")) && gmScript.hasSuperSpeed)     //only once a speed bottle is picked up
        {
            Debug.Log("speed button pressed");
            // Setting superSpeedEnabled here starts the 10 second timer on the next idle frame in
            // Update.
            superSpeedEnabled = true;
            am.Play("activateSpeedSound");
            // Throws NullReferenceException if no handler is subscribed to usedSuperSpeed.
            usedSuperSpeed();
        }
     
    }
    //these methods call the lerp coroutine function with a vector for direction
   
    public void moveLeft()      //call this function when left button is pressed or player swipes left
    {
        rightDust.Play();
        startPos = transform.position;
        // With moveDistance 1 from x 2, endPos.x is 1; the target is snapped to a whole x.
        endPos = transform.position + Vector3.left * moveDistance;
        endPos.x = Mathf.Round(endPos.x);
        Vibration.Vibrate(10);      //vibration lib
        // Resetting to zero makes the new step run its full lerpTime.
        currentLerpTime = 0;
        StartCoroutine("lerpLeft");
    }
    
    public void moveRight()     //call this function when right button is pressed or player swipes right
    {
        leftDust.Play();
        startPos = transform.position;
        endPos = transform.position + Vector3.right * moveDistance;
        endPos.x = Mathf.Round(endPos.x);
        Vibration.Vibrate(10);
        currentLerpTime = 0;
        StartCoroutine("lerpRight");
    }

    void OnTriggerEnter2D(Collider2D collision)     //detect collision with bumpers and speed bottle
    {
        switch(collision.tag)
        {
            case("leftBumper"):
                // A bumper sends the player back to where the step began, with a fresh lerp from
                // the current position.
                endPos = startPos;
                startPos = transform.position;
                endPos.x = Mathf.Round(endPos.x);
               
                currentLerpTime = 0;
                // The old lerp coroutine is not stopped, so both keep writing the position until
                // each finishes.
                StartCoroutine("lerpRight");
                break;
            case("rightBumper"):
                endPos = startPos;
                startPos = transform.position;
                endPos.x = Mathf.Round(endPos.x);
                currentLerpTime = 0;
                StartCoroutine("lerpLeft");
                break;
            case("speedBottle"):    //on hit, deactivate it, play sound, raise the super speed pickup event
                collision.gameObject.SetActive(false);
                am.Play("pickupSpeedSound");
                // Throws NullReferenceException if no handler is subscribed to hitSuperSpeed.
                hitSuperSpeed();
                break;
        }
    }
    
    private void OnCollisionEnter2D(Collision2D collision)  //on collision with nuke rocket
    {
        switch(collision.collider.tag)
        {
            case("rocket"):     //play sound, enable body part sprites in resposne to collider hit
                am.Play("hitShatterSound");
                for(int x = 0; x < bodyParts.Length; x++)
                {
                    // Shows the broken pieces on every rocket hit; gameManagerScript hides them
                    // again after the revive delay.
                    bodyParts[x].SetActive(true);
                }
                gmScript.hitPlayer();       //remove 1 life from game manager
                break;
        }
    }

    IEnumerator lerpLeft()          //standard speed movement coroutine for left movement
    {
        // Clamps a lerp time left above the limit so the loop ends at once instead of
        // overshooting.
        if(currentLerpTime > lerpTime)  //first check if player is twitching around the edges - violations correct themselves
        {
            currentLerpTime = lerpTime;
        }
        while(currentLerpTime < lerpTime)       //lerping occurs freely 
        {
            isAtTarget = false;
            isMoving = true;
            movingLeft = true;
            currentLerpTime += Time.deltaTime;
            // perc goes from 0 to 1; with lerpTime 0.15 and 60 fps a step takes about 9 frames.
            float perc = currentLerpTime / lerpTime;
            
            // Vector3.Lerp clamps perc to 1, so the last frame lands exactly on endPos.
            transform.position = Vector3.Lerp(startPos, endPos, perc);
            // Waits one frame per iteration, so the step runs at frame rate and freezes when
            // timeScale is 0 only through deltaTime being 0.
            yield return new WaitForEndOfFrame();
        }                                   //after lerping, deactivate sprites for speed trails
        rightDust.Stop();
        movingLeftSprite.SetActive(false);
        baseSprite.SetActive(true);
        StartCoroutine("deactivateGhostTrail");
        movingLeft = false;
        // isMoving is cleared only here, so input reopens only once the step ends.
        isMoving = false;
        isAtTarget = true;
    }
     IEnumerator lerpRight()        //standard speed movement coroutine for right movement 
    {
        if (currentLerpTime > lerpTime)
        {
            currentLerpTime = lerpTime;
        }
        while (currentLerpTime < lerpTime)
        {
            isAtTarget = false;
            isMoving = true;
            movingRight = true;
            currentLerpTime += Time.deltaTime;
            float perc = currentLerpTime / lerpTime;
          
            transform.position = Vector3.Lerp(startPos, endPos, perc);
            yield return new WaitForEndOfFrame();
        }
        leftDust.Stop();
        movingRightSprite.SetActive(false);
        baseSprite.SetActive(true);
        StartCoroutine("deactivateGhostTrail");
        movingRight = false;
        isMoving = false;
        isAtTarget = true;
    }

    /// <summary>
    /// The 10 seconds is scaled time, so it stops counting while the game is paused.
    /// </summary>
    IEnumerator speedBottlePowerup()    //lerpTime is reduced for 10 seconds after speed bottle pickup
    {
        superSpeedCoroutineRunning = true;
        lerpTime = superSpeedLerpTime;
        // Speed stays on for ten seconds after the first idle frame, not after the pickup.
        yield return new WaitForSeconds(10); //wait for 10 seconds until removal of effect
        turnOffSuperSpeed();
        superSpeedCoroutineRunning = false;
    }
    
    void turnOffSuperSpeed()
    {
        superSpeedEnabled = false;
    }
    
    IEnumerator deactivateGhostTrail()
    {
        yield return new WaitForSeconds(0.1f);
        // Only one ghost is hidden per call; if both are active, the left one stays on.
        if(rightGhost.activeSelf == true)
        {
            rightGhost.SetActive(false);
        }
        else if(leftGhost.activeSelf == true)
        {
            leftGhost.SetActive(false);
        }
    }
    //--- EVENTS ---
    public delegate void hitPowerUp();          //event methods for powerup use
    /// <summary>
    /// Static events are shared by every instance; subscribers must unsubscribe in OnDisable to
    /// survive scene reloads.
    /// </summary>
    public static event hitPowerUp hitSuperSpeed;
    public static event hitPowerUp usedSuperSpeed;
    public static event hitPowerUp superSpeedFinished;
}
