/*
 * Shows an object while a tagged collider is inside this trigger. Tag Kartu toggles
 * MunculAprroveEnggak and tag KartuSalah toggles MunculAprroveEnggakNgaco, on enter and on exit.
 * While a Yes or No object overlaps, MunculAprroveEnggak is hidden.
 */
using UnityEngine;

public class DiberikanAtauTidak : MonoBehaviour
{

 public GameObject MunculAprroveEnggak;
 public GameObject MunculAprroveEnggakNgaco;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Kartu"))
        {
            MunculAprroveEnggak.gameObject.SetActive(true);
        }
        if (collision.gameObject.CompareTag("KartuSalah"))
        {
            MunculAprroveEnggakNgaco.gameObject.SetActive(true);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Kartu"))
        {
            MunculAprroveEnggak.gameObject.SetActive(false);
        }
        if (collision.gameObject.CompareTag("KartuSalah"))
        {
            MunculAprroveEnggakNgaco.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Runs every physics step for each overlapping collider, so the hide is reapplied while a Yes
    /// or No object remains.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Yes"))
        {
            MunculAprroveEnggak.gameObject.SetActive(false);
        }
        if (collision.gameObject.CompareTag("No"))
        {
            MunculAprroveEnggak.gameObject.SetActive(false);
        }
    }
}
