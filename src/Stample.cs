using UnityEngine;

public class Stample : MonoBehaviour
{
    public GameObject UI_Stample;
    public float snapDistance = 1.5f; // Jarak untuk menempel ke stample

    private GameObject currentDraggedObject; // Objek yang sedang disematkan

    void OnTriggerStay2D(Collider2D collision)
    {
        DragObject drag = collision.GetComponent<DragObject>();

        if (drag != null)
        {
            float distance = Vector2.Distance(collision.gameObject.transform.position, transform.position);
            
            // Snaps while the object stays in the trigger and within snapDistance, pinning it here
            // on every physics step.
            if (distance <= snapDistance) // Jika dragable objek berada dalam jarak snap
            {
                // Only one object is tracked, so a newly snapped object replaces the previous one.
                currentDraggedObject = collision.gameObject;
                drag.isConnected = true;
                drag.connectedPosition = transform.position; // Posisi yang diinginkan
                drag.transform.position = transform.position; // Langsung pindah ke stample
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        DragObject drag = collision.GetComponent<DragObject>();

        // Releases only the tracked object. Other objects leaving are ignored.
        if (drag != null && currentDraggedObject == collision.gameObject)
        {
            drag.isConnected = false; // Objek bisa digeser lagi
            currentDraggedObject = null;
        }
    }



}
