using UnityEngine;

/*This script concerns the player's lose state, spawning the shatter effect.*/

public class shatterManagerScript : MonoBehaviour {

	public GameObject brokenKimPrefab; //the broken kim effect
	public Transform kimLocation; //the position to spawn the effect

    //add delegate event
    void OnEnable(){
        // The event is static. Unsubscribing in OnDisable stops a disabled or destroyed manager
        // from being called on a player hit.
        gameManagerScript.playerHit += spawnBrokenKim; //add this event to the game manager's player hit event subscriber
    }

    //remove delegate event
    void OnDisable(){
        gameManagerScript.playerHit -= spawnBrokenKim; //remove this event from the game manager's player hit event subscriber
    }

    //spawn the effect
    public void spawnBrokenKim(){
        //instantiate the effect to create it in the world space
        Instantiate(brokenKimPrefab, kimLocation.position, kimLocation.rotation, kimLocation);
    }
}
