/*
 * Lets other code or events destroy this game object by calling hancurkanObject.
 */
using UnityEngine;

public class Kartu_Hilang : MonoBehaviour
{
    public void hancurkanObject()
    {
        Destroy(gameObject);
    }
}
