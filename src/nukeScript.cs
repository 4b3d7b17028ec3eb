/*
 * Gives the rocket a single downward push each time it becomes enabled.
 */
using UnityEngine;

public class nukeScript : MonoBehaviour
{
    public float rocketThrust;
    void OnEnable()
    {
        gameObject.GetComponent<Rigidbody2D>().AddForce(Vector3.down * rocketThrust);
    }
}
