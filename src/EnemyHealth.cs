/*
 * Runs a visitor with a health bar and a countdown bar. Every frame the timer drains. When it
 * reaches zero, the visitor takes 100 reputation through the ScoreManager, shows the wrong popup,
 * spawns a replacement and destroys itself. When the health slider is empty, it spawns a
 * replacement and destroys itself without any score change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EnemyHealth : MonoBehaviour
{
    public Slider healthSlider;
    public Slider timeSlider;
    public Image fill;

    public float currentHealth = 100f;
    public float maxTime = 5f;
    public string failScene = "Main Menu";
    private float timer;

    public GameObject munculPopUpSalah;
    public GameObject petualangBaru;
    public Transform spawnPoint;

    private ScoreManager _ScoreManager;
    private bool hasReducedScore = false;

    void Start()
    {
        // Start always resets health to 100, so the Inspector value of currentHealth is
        // overwritten.
        SetMaxHealth(100f);
        timer = maxTime;
        timeSlider.maxValue = maxTime;
        timeSlider.value = maxTime;
        // Needs an object named ScoreManager with that component in the scene; NguranginPoin uses
        // it.
        _ScoreManager = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
    }

    void Update()
    {
        timer -= Time.deltaTime;
        timeSlider.value = timer;

        if (timer <= 0 && gameObject != null)
        {
            NguranginPoin();
        }

        if (currentHealth <= 0)
        {
            timeSlider.gameObject.SetActive(false);
        }

        // Checks the slider rather than currentHealth; SetHealth keeps the two in step.
        if (healthSlider.value <= healthSlider.minValue)
        {
            fill.enabled = false;
            EnemyMati();
        }
        else
        {
            fill.enabled = true;
        }
    }

    public void SetMaxHealth(float health)
    {
        healthSlider.maxValue = health;
        healthSlider.value = health;
        currentHealth = health;
    }

    public void SetHealth(float health)
    {
        healthSlider.value = health;
        currentHealth = health;
    }

    public void TakeDamage(float damage)
    {
        currentHealth -= damage;
        SetHealth(currentHealth);

        // Update sees the empty bar and replaces the visitor, once.
        if (currentHealth <= 0)
        {
            currentHealth = 0;
        }
    }

    private void EnemyMati()
    {
        GameObject newPetualang = Instantiate(petualangBaru, spawnPoint.position, Quaternion.identity);
        // The replacement is parented under SpawnerNpc when that object exists, otherwise it stays
        // at the scene root.
        Transform spawnerParent = GameObject.Find("SpawnerNpc")?.transform;

        if (spawnerParent != null)
        {
            newPetualang.transform.SetParent(spawnerParent);
        }

        Destroy(gameObject);
    }

    private void NguranginPoin()
    {
        // Update keeps calling this every frame once the timer is out, and Destroy only takes
        // effect at the end of the frame, so the flag limits the penalty and spawn to one time.
        if (!hasReducedScore)
        {
            hasReducedScore = true;
            Instantiate(munculPopUpSalah, transform.position, Quaternion.identity);
            // ScoreManager clamps the daily score at 0, so a score of 50 becomes 0 here, not -50.
            _ScoreManager.UpdateScore(-100);

            GameObject newPetualang = Instantiate(petualangBaru, spawnPoint.position, Quaternion.identity);
            Transform spawnerParent = GameObject.Find("SpawnerNpc")?.transform;

            if (spawnerParent != null)
            {
                newPetualang.transform.SetParent(spawnerParent);
            }

            Destroy(gameObject);
        }
    }
}
