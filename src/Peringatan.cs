using UnityEngine;

public class Peringatan : MonoBehaviour
{
    public GameObject peringatanObj; // Objek UI peringatan
    public Timer timerScript; // Referensi ke Timer utama

    public int warningHour = 16; 
    public int warningMinute = 30; 
    public int hideMinute = 35; // Peringatan muncul sampai menit ke-35

    void Start()
    {
        peringatanObj.SetActive(false);
    }

    void Update()
    {
        if (timerScript != null)
        {
            // The second check runs after the first, so from :35 onward the warning stays hidden.
            // With Timer's 10-minute steps it shows at 16:30 and hides at 16:40.
            if (timerScript.currentHour == warningHour && timerScript.currentMinute >= warningMinute)
            {
                peringatanObj.SetActive(true); // Munculkan peringatan
            }

            if (timerScript.currentHour == warningHour && timerScript.currentMinute >= hideMinute)
            {
                peringatanObj.SetActive(false); // Sembunyikan peringatan
            }
        }
    }
}
