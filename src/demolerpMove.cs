using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/* This is a main menu version of the lerpMove script with all character navigation running on an automatic basis.
This is the character you see in the main menu.

Because this script is autoplay, it is a basic script. No superspeed or death functionality via input is allowed. */

public class demolerpMove : MonoBehaviour {
	
	public GameObject mainSprite; //the default spine sprite of "Kim"
	public GameObject movingLeftSprite, movingRightSprite; //the assigned spine sprites of "Kim" for running states
    public ParticleSystem movingLeftDust, movingRightDust; //assigned particle effects for dust
    public GameObject movingRightGhost, movingLeftGhost; //assigned spine sprites for ghost effects (leaving a trail back once he's moved).
    Vector3 startPos; //the original position Kim has been moved from
    Vector3 endPos; //the final position Kim has been moved to
    /// <summary>
    /// Each step covers moveDistance in lerpTime: 1 unit in 0.25 s. At 60 fps that is about 15
    /// frames.
    /// </summary>
    float lerpTime = 0.25f; //how long it takes to move between 2 set points.
    float moveDistance = 1f; //the distance Kim has moved.

	float currentLerpTime; //how far Kim has lerped in(determined by lerpTime), looping by the end of it.
	float standardLerpTime; //the standard lerp time
	bool isAtTarget; //is Kim at the endpos
	bool isMoving; //is Kim moving
	bool movingLeft; //is Kim moving left
	bool movingRight; //is Kim moving right
	bool superSpeedEnabled = true; //shows the ghost trails while moving
	bool twiceRight; //check if we've moved right twice
	string lastMove; //what was his last move: left or right
	// Use this for initialization
	void Start () {
		
		isAtTarget = false; //never arrived to start
		isMoving = false; //start "stationary" until the mid movement check hits an update cycle
		movingLeftSprite.SetActive (false); //not running left
		movingRightSprite.SetActive (false); //not running right
		movingRightGhost.SetActive (false); //no ghost trail
		movingLeftGhost.SetActive (false); //no ghost trail
		twiceRight = false; //not moved twice already
		// Kim starts one unit left of the placed position. randomMovement begins with moveRight,
		// so Kim stays between one unit left and one unit right of it.
		this.moveLeft (); //start position setter, not performing lerpright()
		StartCoroutine ("randomMovement"); //Kim will now be controlled by random character movement until the game exits.
	} //endstart 
	
	// Update is called once per frame
	void Update () {
		if (isMoving) {
			midMoveChecks ();
		} //endif
		// The else-if turns off only one ghost per frame while idle.
		if (isMoving == false) {
			if (movingRightGhost.activeSelf == true) {
				movingRightGhost.SetActive (false);
			} else if (movingLeftGhost.activeSelf == true) {
				movingLeftGhost.SetActive (false);
			} //endif
		}// endif

	} //endupdate

	void midMoveChecks(){
		// superSpeedEnabled is never set false in this class, so the ghost always shows while
		// moving.
		if (movingRight == true) {
			mainSprite.SetActive (false);
			if (superSpeedEnabled == true) {
				movingRightGhost.SetActive (true);
			}
			movingRightSprite.SetActive (true);
		}//endif
		else if (movingLeft == true) {
			mainSprite.SetActive (false);
			if (superSpeedEnabled == true) {
				movingLeftGhost.SetActive (true);
			}
			movingLeftSprite.SetActive (true);
		}//endif

	}//endmidmovechecks
	
	public void moveLeft(){
		
		lastMove = "left";
		// Left moves use movingRightDust, and lerpLeft stops that same system. Keep the two
		// paired.
		movingRightDust.Play (); //start dust particle effect for the movement direction

		//assign our start and end positions
		startPos = transform.position;
		endPos = transform.position + Vector3.left * moveDistance; 

        //rounds the x point because of weird UV Map rendering when Kim was running which looked very odd, this was
        //a simple solution
        endPos.x = Mathf.Round (endPos.x); 

        //ten millisecond vibration because it feels like a tap or a very short pause.
		Vibration.Vibrate (10); 

        //time passed since lerping = 0
        currentLerpTime = 0f; 
        //start the lerp by 0%
		StartCoroutine ("lerpLeft"); 
	}
	public void moveRight(){

        //assign our last move as right to track that move
		lastMove = "right";
        //start the dust particle effect
		movingLeftDust.Play (); 
		//assign our start and end positions
		startPos = transform.position;
		endPos = transform.position + Vector3.right * moveDistance; 

        //rounds the x point because of weird UV Map rendering when Kim was running which looked very odd, this was
        //a simple solution
        endPos.x = Mathf.Round (endPos.x); 

        //ten millisecond vibration because it feels like a tap or a very short pause.
		Vibration.Vibrate (10); 

		//time passed since lerping = 0
		currentLerpTime = 0f; 
		//start the lerp by 0%
		StartCoroutine ("lerpRight"); 
	}

    //performs the left movement
	IEnumerator lerpLeft(){

        //if our current lerp time is larger than the standard lerp time
		if(currentLerpTime > lerpTime){ 
            //correct it by bringing it back down.
			currentLerpTime = lerpTime; 
		}

        //while we have not yet reached the lerp time
        while (currentLerpTime < lerpTime) { 

            //activate the trail
			movingLeftGhost.SetActive (true); 

            //not arrived
			isAtTarget = false; 
            //let our state checks know we are moving
			isMoving = true; 
            //movingLeft equals true, has run left
			movingLeft = true; 

            //just keep going off by Time.deltaTime (changes per update cycle)
            currentLerpTime += Time.deltaTime; 

            //percentage of the move completed so far
            float perc = currentLerpTime / lerpTime; 
            //position the character by interpolating between the starting position and the final position
			transform.position = Vector3.Lerp (startPos, endPos, perc); //lerp our position from start to end by 0 to 1

			//wait until the frame is done
            yield return new WaitForEndOfFrame(); 

		}//endwhile

		// On the last frame perc can pass 1. Vector3.Lerp clamps it, so Kim ends exactly on
		// endPos.
		movingLeftGhost.SetActive (false); //deactivate left ghost trail
		movingRightDust.Stop (); //stop movement particle effect
		movingLeftSprite.SetActive (false); //deactivate left moving sprite
		mainSprite.SetActive (true); //reactivate mainsprite
		// The trail stays 0.1 s after arrival. If both ghosts are active, right is checked first.
		StartCoroutine ("deactivateGhostTrail");
		movingLeft = false; //not moving left
		isMoving = false; //not moving
		isAtTarget = true; //arrived

	}//endenumerator lerpleft

    //performs the right movement
    IEnumerator lerpRight(){

		//like lerpleft, refer to lerpleft to see why.
		if (currentLerpTime > lerpTime) { 
			currentLerpTime = lerpTime; 
		}

        //refer to lerpleft.
        while (currentLerpTime < lerpTime) { 

            // The flags are set inside the loop. It runs at least once because currentLerpTime is
            // reset to 0 before the coroutine starts.
            isAtTarget = false; 
			isMoving = true; 
			movingRight = true; 
            currentLerpTime += Time.deltaTime; 
            float perc = currentLerpTime / lerpTime; 
            transform.position = Vector3.Lerp (startPos, endPos, perc);
            // Yields once per frame, so the position advances by that frame's deltaTime.
            yield return new WaitForEndOfFrame(); 
		}//endwhile

		movingLeftDust.Stop (); //deactivate movement particle effect
		movingRightSprite.SetActive (false); //deactivate right moving sprite
		mainSprite.SetActive (true);//reactivate mainsprite

		StartCoroutine ("deactivateGhostTrail");

		movingRight = false; //not moving right
		isMoving = false; //not moving
		isAtTarget = true; //arrived

    }//endenumerator lerpright

    //hides the ghost trail shortly after a move has finished
    IEnumerator deactivateGhostTrail(){
    
		yield return new WaitForSeconds (0.1f);

		//just check the state and use the appropriate sprite, we can only use one at a time based on direction.
		if (movingRightGhost.activeSelf == true) {
			movingRightGhost.SetActive (false);
		} else if (movingLeftGhost.activeSelf == true) {
			movingLeftGhost.SetActive (false);
		}

	}//endenumerator

	//performs the automation navigation
	IEnumerator randomMovement(){


		yield return new WaitForSeconds (1.5f); // wait for main menu text to animate first
		moveRight (); //move right to recentralise kim

      //pause to emulate thinking, then pick a random direction
		yield return new WaitForSeconds (1.5f);

		// Random.Range(0, 2) gives 0 or 1, so each branch is taken half the time.
		int chooseDir = Random.Range (0, 2);
		if (chooseDir == 0) {
			moveLeft ();
         //reset the loop so that randomMovement() can be called again.
			StopCoroutine ("randomMovement");
			// The new instance begins with a 1.5 s wait. Moves stay at least 1.5 s apart, longer
			// than the 0.25 s lerp, so two lerps never overlap.
			StartCoroutine("randomMovement");

        } else {

			moveRight ();
			yield return new WaitForSeconds (1.5f);
			moveLeft ();
			yield return new WaitForSeconds (1.5f);
			moveLeft ();
            //reset the loop so that randomMovement() can be called again.
			StopCoroutine ("randomMovement");
			// This branch goes right, left, left, a net move of one unit left. The next loop's
			// opening moveRight brings Kim back to the placed position.
			StartCoroutine ("randomMovement");
		}//endif
	}//endrandommove
} //endclass
