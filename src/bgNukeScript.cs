/*
 * Pushes the rocket upward each frame, with force scaled by frame time.
 */
using UnityEngine;

public class bgNukeScript : MonoBehaviour
{
    public float rocketSpeed;
    private Rigidbody2D rb;
    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    void Update()
    {
        rb.AddForce(Vector3.up * rocketSpeed * Time.deltaTime);
    }
}
