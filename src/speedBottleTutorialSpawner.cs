using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*This is an alternative mechanism for spawning powerups exclusivle for use in the tutorial levels on a fixed timer basis. */

public class speedBottleTutorialSpawner : MonoBehaviour {

	public GameObject speedBottlePrefab;

	// Use this for initialization
	void Start () {

		// The bottle is one scene object that is moved and reused, never instantiated.
		speedBottlePrefab.SetActive (true);
		speedBottlePrefab.transform.position = this.gameObject.transform.position;
		// resetSpeedSpawn restarts itself every 4 seconds. It puts the bottle back above this
		// spawner with an x offset of -1 or 0, since int Random.Range excludes 1.
		StartCoroutine ("resetSpeedSpawn");

	}
	
	// Update is called once per frame 
	void Update () {

		
	}

    //wait, then move the speed bottle back above the spawner and restart the loop
	public IEnumerator resetSpeedSpawn(){ // virtual powerup spawning system
        //wait until we're ready
        yield return new WaitForSeconds (4f);
        //random position the next time the speedbottle is spawned
        float randPos = Random.Range(-1, 1);
        //create a new position that has a slightly different x but the same y and z
        Vector3 newPos = new Vector3(this.gameObject.transform.position.x + randPos, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
        //position the speed bottle in the new position
        speedBottlePrefab.transform.position = newPos;
        //weight the speedbottle's mass as 1
        speedBottlePrefab.GetComponent<Rigidbody2D>().mass = 1f;
        //weight the speedbottle's gravity scale as 0.5, this slows the drop of the gameobject
	    speedBottlePrefab.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
        //restart the virtual spawn loop
        StartCoroutine ("resetSpeedSpawn");

	}

	/// <summary>
	/// Starting this while resetSpeedSpawn is already looping adds a second, independent loop.
	/// </summary>
	public IEnumerator waitForNextSpawn(){
        //wait until the speedbottle is actually finished using its algorithm
		yield return new WaitForSeconds(5f);
        //call our virtual spawning mechanism
		StartCoroutine ("resetSpeedSpawn");

	}
}
