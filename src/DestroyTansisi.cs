/*
 * Destroys its own GameObject after waktuDestroy whole seconds, using a coroutine started in
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyTansisi : MonoBehaviour
{
    public int waktuDestroy;
    void Start()
    {
        
        StartCoroutine(hancurkanTransisi());
    }

    public IEnumerator hancurkanTransisi()
    {
        yield return new WaitForSeconds(waktuDestroy);
        Destroy(gameObject);

    }
}
