/*
 * Turns an analog clock's hour and minute hands, starting at 7:00.
 */
using UnityEngine;

public class Jam : MonoBehaviour
{
    private const float REAL_SECONDS_PER_INGAME_DAY = 400f;
    private const float START_HOUR = 7f; // Jam mulai jualan

    private Transform clockHourHandTransform;
    private Transform clockMinuteHandTransform;
    private float day;

    private void Awake()
    {
        clockHourHandTransform = transform.Find("hourHand");
        clockMinuteHandTransform = transform.Find("minuteHand");

        day = START_HOUR / 24f; // Mulai dari 7 pagi
    }

    private void Update()
    {
        // The integer part of day counts whole days; at 400 real seconds per day, one in-game hour
        // lasts about 16.7 seconds.
        day += Time.deltaTime / REAL_SECONDS_PER_INGAME_DAY;

        float hours = (day % 1f) * 24f;
        // At 30 degrees per hour over 24 hours, the hand turns twice a day; at 7:00 it sits at
        // -210 degrees.
        clockHourHandTransform.eulerAngles = new Vector3(0, 0, -hours * 30f);

        // For example, 7.5 hours gives 30 minutes and -180 degrees.
        float minutes = (hours % 1f) * 60f;
        clockMinuteHandTransform.eulerAngles = new Vector3(0, 0, -minutes * 6f);
    }
}
