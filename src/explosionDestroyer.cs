using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class explosionDestroyer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("ExplosionTimer");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public IEnumerator ExplosionTimer()
    {
        // The delay sets how long the explosion stays before its object is destroyed.
        yield return new WaitForSeconds(.575f);
        Destroy(this.gameObject);
    }
}
