/*
 * Slides the object up by moveDistance over lerpTime seconds, and pressing Space restarts the
 * slide from the same fixed start point.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerMovement : MonoBehaviour
{
    private float currentLerpTime;

    private Vector3 startPos;
    private Vector3 endPos;

    private float lerpTime = 1f;    //move speed
    private float moveDistance = 10f;   //how far the player moves on input

    protected void Start()
    {
        startPos = transform.position;
        endPos = transform.position + transform.up * moveDistance;
    }

    // Update is called once per frame
    protected void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            currentLerpTime = 0f;
        }
        currentLerpTime += Time.deltaTime;
        // Clamping keeps perc at most 1, so with lerpTime 1 the object stops exactly at endPos
        // after one second.
        if (currentLerpTime > lerpTime)
        {
            currentLerpTime = lerpTime;
        }
        float perc = currentLerpTime / lerpTime;
        transform.position = Vector3.Lerp(startPos, endPos, perc);
    }

}
