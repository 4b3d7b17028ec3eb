/*
 * Lets the bottle fall under half gravity, then freezes it in place when it enters a ground
 * trigger.
 */
using UnityEngine;

public class speedBottleScript : MonoBehaviour
{
    private Rigidbody2D rb;
    /// <summary>
    /// Restores the falling settings on each enable, since touching the ground set them to zero.
    /// </summary>
    private void OnEnable()
    {
        rb.mass = 1f;
        rb.gravityScale = 0.5f;
    }
    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    void Start()
    {
        rb.mass = 1f;
        rb.gravityScale = 0.5f;
    }

     private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case ("ground"):
                rb.mass = 0f;
                rb.gravityScale = 0f;
                rb.velocity = new Vector2(0f, 0f);
                break;
        }
    }
    
}
