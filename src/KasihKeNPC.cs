/*
 * Reacts to the tag of an object entering this NPC's 2D trigger. Yes adds 100 reputation and sets
 * the happy sprite. No changes no score and sets the disappointed sprite. YesTapiSalah takes 100
 * reputation but still sets the happy sprite. Each case starts animasiKeluar, which plays the exit
 * animation, waits 1.3 seconds, spawns a new NPC at the spawn point, destroys this one and clears
 * both stored quests so the next NPC draws fresh ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KasihKeNPC : MonoBehaviour
{
    private ScoreManager _ScoreManager;
    public Animator animasiKarakter;
    public GameObject petualangBaru;
    public GameObject munculPopUpBenar;
    public GameObject munculPopUpSalah;
    public GameObject dikasih;
    public GameObject gkdikasih;
    public Transform spawnPoint;
    [SerializeField] private SpriteRenderer characterSprite;
    [SerializeField] private Sprite SpritesSenang;
    [SerializeField] private Sprite SpritesKecewa;

    void Start()
    {
        // Needs an object named ScoreManager in the scene.
        _ScoreManager = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Yes"))
        {
            Instantiate(munculPopUpBenar, collision.transform.position, Quaternion.identity);
            _ScoreManager.UpdateScore(100);
            dikasih.SetActive(true);
            StartCoroutine(animasiKeluar());
            characterSprite.sprite = SpritesSenang;
        }

        if (collision.gameObject.CompareTag("No"))
        {
            gkdikasih.SetActive(true);
            StartCoroutine(animasiKeluar());
            characterSprite.sprite = SpritesKecewa;
        }
		
		// These are separate ifs, but an object has one tag, so at most one branch runs per entry.
		if (collision.gameObject.CompareTag("YesTapiSalah"))
        {
            Instantiate(munculPopUpSalah, collision.transform.position, Quaternion.identity);
            _ScoreManager.UpdateScore(-100);
            dikasih.SetActive(true);
            StartCoroutine(animasiKeluar());
            characterSprite.sprite = SpritesSenang;
        }
    }

    public IEnumerator animasiKeluar()
    {
        animasiKarakter.SetTrigger("Keluar");
        // WaitForSeconds uses scaled time, so the exit waits while the game is paused with
        // timeScale 0.
        yield return new WaitForSeconds(1.3f);

        // Spawn NPC di lokasi asli
        GameObject newPetualang = Instantiate(petualangBaru, spawnPoint.position, Quaternion.identity);
        Transform spawnerParent = GameObject.Find("SpawnerNpc")?.transform;

        if (spawnerParent != null)
        {
            newPetualang.transform.SetParent(spawnerParent);
        }

        // Hancurkan objek ini
        Destroy(gameObject);

        // **RESET QUEST BENAR & SALAH**
        RandomQuestSalah.ResetQuest();
        RandomQuestBenar.ResetQuestBenar();
    }

}
