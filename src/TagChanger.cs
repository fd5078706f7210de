using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Retags every object that carries one of tagToChange. Button events call the public methods.
/// </summary>
public class TagChanger : MonoBehaviour
{
    public string[] tagToChange; // Tag yang akan diubah (bisa lebih dari satu)
    public string newTagYes = "Yes"; // Tag baru untuk tombol YES
    public string newTagNo = "No"; // Tag baru untuk tombol NO
	public string newTagDiberikan = "YesTapiSalah";

    // Fungsi untuk tombol YES
    public void ChangeTagToYes()
    {
        ChangeTag(newTagYes);
    }

    // Fungsi untuk tombol NO
    public void ChangeTagToNo()
    {
        ChangeTag(newTagNo);
    }
	
	public void ChangeTagToYesTapiSalah()
    {
        ChangeTag(newTagDiberikan);
    }

    // Fungsi untuk mengubah tag objek-objek dengan tag tertentu
    void ChangeTag(string newTag)
    {
        // Temukan objek dengan tag yang dimaksud
        List<GameObject> foundObjects = new List<GameObject>();
        foreach (string tag in tagToChange)
        {
            // Finds only active objects, and throws if a tag is not defined in the Tag Manager.
            GameObject[] objects = GameObject.FindGameObjectsWithTag(tag);
            foundObjects.AddRange(objects);
        }

        // Ubah tag objek-objek yang ditemukan
        foreach (GameObject obj in foundObjects)
        {
            // After retagging, these objects no longer match the old tags, so a repeated call
            // finds only objects that still carry a listed tag.
            obj.tag = newTag;
        }
    }
}
