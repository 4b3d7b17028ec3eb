using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*This script randomly spawns the rocket prefab on top of any object tagged as a spawn point.
Once the rocket is dropped, it is counted and once it exceeds a random integer, the speed bottle will drop instead of a rocket if 
powerups are currently allowed.*/

public class rockSpawner : MonoBehaviour {

	public GameObject rocketPrefab; //the rocket
	public bool isSpawning; //check if we can spawn rockets

	//spawnpoint variables
	GameObject[] spawnPoints; //all usable spawnpoints
	GameObject currentPoint; //the spawnpoint we've selected
	int index; //the randomly chosen spawnpoint index
	int lastIndex;  //check if we're spawning in the same point as last time

    //spawn delay variables
    [SerializeField] private float spawnDelay; //delay before spawning each rocket
	float time; //current timer 
	float spawnTime; //the time where a new rocket is spawned

    //speed bottle and power up spawn variables
	public bool canSpawnPowerups; // check if we can spawn a speed bottle
	public int powerUpInterval;  // rocket amount before the speed bottle is spawned.
	public int intervalCounter; //amount of rockets that has been spawned
	public GameObject speedBottlePrefab; //the speed bottle powerup object

    //starting spawn variables
    public float spawnerStartDelay = 1.5f; //the delay before spawning the first rocket 
	[SerializeField] public float minTime = 0.1f; //this value is decreased for harder gameplay
	[SerializeField] public float maxTime = 1f; //this value is decreased for harder gameplay

	void OnEnable(){

		// Both handlers run on each superspeed use. The toggle turns bottle drops back on after
		// the drop turned them off, and the counter keeps counting, so the next bottle comes 31 to
		// 98 rockets later.
		lerpMove.usedSuperSpeed += togglePowerupSpawning; //when the player uses an active superspeed, reinitiate the spawning and let speedbottle timer reset
		lerpMove.usedSuperSpeed += setNewPowerupInterval; //when the player uses an active superspeed , reinitiate the spawning and let speedbottle timer reset

	}

	void OnDisable(){

		lerpMove.usedSuperSpeed -= togglePowerupSpawning; //remove when game object is disabled to stop invoke
		lerpMove.usedSuperSpeed -= setNewPowerupInterval; //remove when game object is disabled to stop invoke

	}

	// Use this for initialization
	void Start () {

		// The first bottle comes after 10 to 29 rockets, since Random.Range with int arguments
		// excludes the upper bound.
		setUpPowerups(); 
        canSpawnPowerups = true;
        isSpawning = false; //stop spawning rockets
		StartCoroutine ("startWait"); //start coroutine for prestart delay

		// At least one object tagged spawnPoint must exist before pickRandomSpawn runs, or
		// indexing the empty array throws.
		spawnPoints = GameObject.FindGameObjectsWithTag ("spawnPoint"); //find all game objects tagged spawnpoints

		pickRandomSpawn(); //pick a spawning point

		// spawnTime is still 0 here, so the first rocket drops on the first tick after the start
		// delay.
		time = minTime; //reset timer

	}

	//prepare random spawn value and turn off speed bottle
	void setUpPowerups(){

		speedBottlePrefab.SetActive (false);
		powerUpInterval = Random.Range (10, 30);

	}
	
	// FixedUpdate is called at a fixed rate
	void FixedUpdate () {

		if (isSpawning == true) { //only spawn rockets if we are allowed

			// No rocket spawns on the tick the bottle drops. Since the toggle sets
			// canSpawnPowerups false, this branch runs once until usedSuperSpeed toggles it back.
			if (intervalCounter >= powerUpInterval && canSpawnPowerups == true) { //if intervalcounter exceeds the random value and the player can obtain a powerup, call spawnpowerup() 

				togglePowerupSpawning (); //block further powerups until superspeed has been used
				time += Time.deltaTime; //start timer 
				spawnPowerup(speedBottlePrefab); // spawn the speedbottle

			} else {

				time += Time.deltaTime; //start timer 
				// spawnRock resets time to 0, so spawnTime is measured from the last rocket.
				if (time >= spawnTime) { //once the time since last spawn equals the selected spawn time, call rocket spawner
					spawnRock(currentPoint.transform.position); //spawn a regular rocket
					pickRandomSpawn(); //pick a new spawn point
					setRandomTime(); //pick a new delay between spawns
				}
			}
		}//endif
	}//endupdate
    
    /*picks a random spawn point from the found spawnpoints using the random number "index."*/
	void pickRandomSpawn(){

		// lastIndex starts at 0, so the first pick only counts as a repeat when index is 0.
		index = Random.Range(0, spawnPoints.Length); //use a random value from 0 to the maximum spawnpoints.

		if(index != lastIndex){ //if index is different to the last element
			currentPoint = spawnPoints [index]; //pick a new one
			lastIndex = index; //assign that new spawn point to the spawn location
		} else if(index == lastIndex){ //if index is the same as the last element
			// A repeated index above 3 picks a lower point, otherwise a higher one, so the same
			// point never comes twice in a row.
			if (index > 3) { //if the index is above 3
				lastIndex = Random.Range (0, index); //pick a new spawn element from 0 to current index
			} else { //otherwise
				lastIndex = Random.Range (index + 1, spawnPoints.Length); //pick a spawn point above the current index.
			}
			currentPoint = spawnPoints [lastIndex]; //use the new spawn point and remember it as the last one
		}

	} //endpickrandomspawn
    
    //make the speed bottle visible and spawn it from the current spawnpoint
	void spawnPowerup(GameObject powerupPrefab){
        //set the speed bottle to visible
		speedBottlePrefab.SetActive (true);
        //move the speed bottle to the current spawnpoint
		speedBottlePrefab.transform.position = currentPoint.transform.position;
		
	}

    //create a new random rocket count before the next speed bottle drops
	void setNewPowerupInterval(){

		// Example: with intervalCounter at 40, the next bottle comes once the counter reaches
		// somewhere from 71 to 138.
		powerUpInterval = Random.Range (intervalCounter + 31, intervalCounter + 99);

	}

	//enables and disables the spawing of power ups so the player doesn't keep getting supperspeed powerups one right after the other
	public void togglePowerupSpawning(){

		// This flips the flag rather than setting it, so it must be called exactly once when a
		// bottle drops and once when superspeed is used.
		canSpawnPowerups = !canSpawnPowerups;

	}

    //spawn the rocket prefab using the position passed in the function parameter
	void spawnRock(Vector3 newTransform){
        //increment interval counter
		intervalCounter++;
        //reset timer
		time = 0f;
        //spawn rocket prefab using object pooling which is a technique to not destroy and spawn
        //repetitive prefabs but instead recycle them via a pool.
        simplePool.Spawn(rocketPrefab, newTransform, transform.rotation); 

	}

	void setRandomTime(){

		// Float Random.Range includes both ends. With the defaults, rockets come 0.1 to 1 seconds
		// apart.
		spawnTime = Random.Range (minTime, maxTime);

	}

    //wait until the spawner is allowed to spawn after a certain cooldown as an intro of sorts
    IEnumerator startWait(){
		// WaitForSeconds uses scaled time, so a changed Time.timeScale stretches this delay.
		yield return new WaitForSeconds (spawnerStartDelay); //wait for the start delay
		isSpawning = true; //allow rockets to spawn
	}

}
