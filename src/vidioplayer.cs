/*
 * A component whose Start and Update methods contain no code.
 */
using UnityEngine;

public class vidioplayer : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
