/*
 * Instantiates one randomly chosen prefab from listCard as a child of spawnPoint, and does nothing
 * when the list is empty.
 */
using UnityEngine;

public class Card_Spawner : MonoBehaviour
{
    public GameObject[] listCard;
    public Transform spawnPoint;
    public void SpawnCard()
    {
        if(listCard.Length == 0)
        {
            return;
        }

        int index = Random.Range(0,listCard.Length);

        Instantiate(listCard[index],spawnPoint.position, Quaternion.identity, spawnPoint);
    }
}
