using UnityEngine;

public class randomForce2d : MonoBehaviour
{

    private Vector3 startPosition;      //start position of the body part
    public float forceValue = 10; //amount of force
    private Rigidbody2D rb;         //rigidbody variable
    private void OnEnable()
    {
        // Snaps the piece back under its parent on each activation so reuse starts from the body.
        transform.localPosition = Vector3.zero; //when this body part is activated, send it back to its initial transform
    }
    private void OnDisable()
    {

    }
    void Awake()
    {

        startPosition = GetComponent<Transform>().position;     //get the position from its transform component and store it
        rb = GetComponent<Rigidbody2D>();
    }
    void Start()
    {
        switch(Random.Range(1,5))       //add a unique amount of force to each body part, world force is applied at end
        {
            case 1:
                // Applied once in Start, so a piece reused by SetActive gets no new push.
                rb.AddForce(Vector2.right * forceValue);        
                break;
            case 2:
                rb.AddForce(Vector2.left * forceValue);
                break;
            case 3:
                rb.AddForce(Vector2.right * forceValue);
                break;
            case 4:
                rb.AddForce(Vector2.left * (forceValue * 1.5f));
                break;
        }
    }
}
