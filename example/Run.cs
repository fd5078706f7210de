// The start: plays one run as a careful player would, from the opening to the ending and back to the menu, and
// prints what the screen shows.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Play
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Opening");
        Scenes.Frame();
        Console.WriteLine(Settle("Teks"));
        Reach("Main Menu");
        Scenes.Get<Slider>("Musik").value = 0.5f;
        Scenes.Get<VolumeSetting>("Volume").SetMusicVolume();
        Console.WriteLine("Volume musik: " + Scenes.Get<Slider>("Musik").value);
        Click("Play");
        for (int day = 1; day <= 5; day++)
            Day(day);

        Reach("EndingScene");
        Console.WriteLine(Read("Teks"));
        Scenes.Until(() => Host.scene != "EndingScene");
        Console.WriteLine(Settle("Teks"));
        Console.WriteLine(Read("TotalTeks"));
        Reach("Main Menu");
        Click("TombolQuit");
        if (Host.quit)
            Console.WriteLine("(keluar dari permainan)");
    }

    static void Day(int day)
    {
        Reach(Scenes.DayScene(day));
        if (day == 5)
            Console.WriteLine(Read("TotalTeks"));
        if (day == 1)
            PauseWith(() => Host.Press(KeyCode.Escape), () => Host.Press(KeyCode.Escape));
        if (day == 2)
            PauseWith(() => Click("TombolJeda"), () => Click("Resume"));
        while (Clock() < 15.75f)
            Serve();
        Scenes.Until(Closed);
        Scenes.Frame();
        Console.WriteLine(Read("BukaTutup") + " - " + Read("Hasil"));
        Scenes.Until(() => Scenes.Get("Peringatan").activeSelf);
        Console.WriteLine(Read("PeringatanTeks"));
    }

    // Waits for the scene, and one frame more, so that its behaviours have started.
    public static void Reach(string scene)
    {
        Scenes.Until(() => Host.scene == scene);
        Scenes.Frame();
    }

    static void PauseWith(Action pause, Action resume)
    {
        pause();
        Scenes.Wait(1f);
        Console.WriteLine("(jeda: waktu " + Time.timeScale + ")");
        resume();
        Scenes.Frame();
    }

    // Hears the visitor out, checks the request, stamps it right and hands it over.
    static void Serve()
    {
        KasihKeNPC visitor = Scenes.visitor;
        Talk();
        GameObject card = Card();
        if (card == null)
            Console.WriteLine("(tidak ada kartu: pengunjung menunggu sampai kesabarannya habis)");
        else
        {
            ClickCard(card);
            GameObject quest = GameObject.FindWithTag("KartuQuest");
            Console.WriteLine("Permintaan: " + Request());
            quest.transform.Find("Tutup").GetComponent<Button>().onClick.Invoke();
            ToStamp(card);
            Click(card.CompareTag("Kartu") ? "Yes" : "No");
            Console.WriteLine("Stempel: " + card.tag);
            ToVisitor(card, visitor.gameObject);
        }
        Scenes.Until(() => Scenes.visitor != visitor || Closed(), 60f);
        Console.WriteLine(Read("Skor"));
    }

    // Reads each line once it is typed and clicks on, picking Yes where the visitor asks.
    public static void Talk()
    {
        while (Scenes.Get("Dialog").activeSelf)
        {
            if (Scenes.Get("Ya")?.activeSelf == true)
            {
                Console.WriteLine("(pilih: Ya)");
                Click("Ya");
                continue;
            }
            string line = Settle("Kalimat");
            Console.WriteLine(Read("Pembicara") + ": " + line);
            Host.Click();
            Scenes.Frame();
        }
    }

    public static GameObject Card() => GameObject.FindWithTag("Kartu") ?? GameObject.FindWithTag("KartuSalah");

    public static void ClickCard(GameObject card)
    {
        card.SendMessage("OnMouseDown");
        Scenes.Frame();
        card.SendMessage("OnMouseUp");
        Scenes.Frame();
    }

    public static void ToStamp(GameObject card) => Drag(card, Scenes.Get("Stample").transform.position, (Scenes.Get("Stample"), "OnTriggerStay2D"));

    public static void ToVisitor(GameObject card, GameObject visitor) =>
        Drag(card, visitor.transform.position, (Scenes.Get("Stample"), "OnTriggerExit2D"), (visitor, "OnTriggerEnter2D"));

    // Picks the card up, moves it over ten frames, lets what it reaches feel it, and lets go.
    public static void Drag(GameObject card, Vector3 to, params (GameObject obj, string message)[] touched)
    {
        Vector3 from = card.transform.position;
        Input.mousePosition = from;
        card.SendMessage("OnMouseDown");
        for (int i = 1; i <= 10; i++)
        {
            Input.mousePosition = new Vector3(from.x + (to.x - from.x) * i / 10f, from.y + (to.y - from.y) * i / 10f);
            card.SendMessage("OnMouseDrag");
            Scenes.Frame();
        }
        foreach ((GameObject obj, string message) in touched)
            obj.SendMessage(message, card.GetComponent<Collider2D>());
        card.SendMessage("OnMouseUp");
        Scenes.Frame();
    }

    public static void Click(string button)
    {
        Scenes.Get<Button>(button).onClick.Invoke();
        Scenes.Frame();
    }

    // The request on the open quest card.
    public static string Request() => GameObject.FindWithTag("KartuQuest").transform.Find("Deskripsi").GetComponent<TMP_Text>().text;

    public static string Read(string text) => Scenes.Get<TMP_Text>(text).text;

    // Waits until the text has stopped changing, as a reader waits for the typing to end.
    public static string Settle(string text)
    {
        for (int still = 0; still < 5; still++)
        {
            string seen = Read(text);
            Scenes.Frame();
            if (Read(text) != seen) still = -1;
        }
        return Read(text);
    }

    public static bool Closed() => Scenes.Get("HasilScore").activeSelf;

    public static float Clock() => -GameObject.FindWithTag("KenaJam").transform.eulerAngles.z / 30f;
}
