/*
 * Lets the mouse drag a Rigidbody2D object, tilting it with horizontal movement and putting it on
 * layer DragObject while held. A release within 0.2 seconds and under 0.1 units of movement counts
 * as a click. A click creates a kartuStats instance tagged KartuQuest. On release, the object
 * moves to connectedPosition or initialPos and returns to its original layer after 5 seconds.
 * Touching a Yes, No or YesTapiSalah trigger destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DragObject : MonoBehaviour
{
    private Vector3 _dragOffset;
    private Camera _camera;
    private Rigidbody2D _rigidbody;
    private string originalLayerName;
    public Vector3 startPos;
    public Vector3 initialPos;
    public Vector3 connectedPosition;
    public bool isConnected;



    public GameObject kartuStats;
    public Transform spawnPoint;

    private float clickTime;
    private bool isDragging;

    private void Awake()
    {
        _camera = Camera.main;
        _rigidbody = GetComponent<Rigidbody2D>();
        originalLayerName = LayerMask.LayerToName(gameObject.layer);
    }
    void OnMouseDown()
    {
        // The offset keeps the grab point under the cursor instead of snapping the object's center
        // to it.
        _dragOffset = transform.position - GetMousePos();
        startPos = transform.position;
        // A new pickup cancels the layer restore still pending from the last release.
        StopAllCoroutines();
        gameObject.layer = LayerMask.NameToLayer("DragObject");
        clickTime = Time.time;
        isDragging = false;
    }

    void OnMouseDrag()
    {
        Vector3 position = GetMousePos() + _dragOffset;
        _rigidbody.MovePosition(position);
        if (Vector3.Distance(transform.position, startPos) > 0.1f)
        {
            isDragging = true;
        }

        float tiltAmount = 10f; 
        // Tilt is twice the x distance from the pickup point, clamped to ±10. Moving 3 units right
        // gives 6, applied as -6 degrees about z, while 8 units clamps to -10.
        float tilt = Mathf.Clamp((transform.position.x - startPos.x) * 2f, -tiltAmount, tiltAmount);
        transform.rotation = Quaternion.Euler(0, 0, -tilt); 

    }

    void OnMouseUp()
    {
        StartCoroutine(berubahNamaLayer());
        transform.rotation = Quaternion.identity;
        if (!isDragging && (Time.time - clickTime) < 0.2f)
        {

            // Skips creation while any object tagged KartuQuest exists.
            if (GameObject.FindWithTag("KartuQuest") == null)
            {
                GameObject Kartu = Instantiate(kartuStats, spawnPoint.position, Quaternion.identity);
                Kartu.tag = "KartuQuest";
            }
        }
        if (isConnected)
        {
            _rigidbody.MovePosition(connectedPosition);
        }
        else
        {
            _rigidbody.MovePosition(initialPos);
        }
    }

    private IEnumerator berubahNamaLayer()
    {
        yield return new WaitForSeconds(5f);
        this.gameObject.layer = LayerMask.NameToLayer(originalLayerName);
    }

    private Vector3 GetMousePos()
    {
        Vector3 mousePos = _camera.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        return mousePos;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Yes"))
        {
            Destroy(gameObject);
        }
        if (collision.gameObject.CompareTag("No"))
        {
            Destroy(gameObject);
        }
        if (collision.gameObject.CompareTag("YesTapiSalah"))
        {
            Destroy(gameObject);
        }

    }
}
