/*
 * Launches the object at InitialVelocity on Start, then destroys it after lifetime seconds.
 */
using UnityEngine;

public class AngkaPopUp : MonoBehaviour
{
    public Vector2 InitialVelocity;
    public Rigidbody2D rb;
    public float lifetime = 1.5f;
    void Start()
    {
        rb.velocity = InitialVelocity;
        Destroy(gameObject, lifetime);
    }
}
