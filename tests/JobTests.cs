/*
 * Drives the game's scenes through the stub engine and checks what each screen shows, the player
 * prefs it leaves and the scene it loads. Each test begins with Start, which resets the host and
 * registers the scenes before loading one, so a test sees only the prefs it sets itself. Play and
 * Scenes act for the player by clicking buttons, dragging cards and waiting game seconds. Host
 * exposes the engine state that the assertions read, such as the current scene, the one-shot
 * sounds, the pressed keys and the quit flag.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game played through the example's scenes, with the host calls the run makes.
public class JobTests
{
    /// <summary>
    /// The two lines of the first dialogue set. A visitor whose first settled line equals Set1[0]
    /// is taken as set 1, and any other visitor as set 2.
    /// </summary>
    static readonly string[] Set1 = { "Permisi, saya mau mengambil quest.", "Silakan, saya lihat kartunya dulu." };

    /// <summary>
    /// Prefs are written after the reset and before the load, so the scene's scripts can read them.
    /// For example, Start("Gameplay", ("DailyScore", 100)) opens the day at a reputation of 100.
    /// </summary>
    static void Start(string scene, params (string key, int value)[] prefs)
    {
        Host.Reset();
        Scenes.Register();
        foreach ((string key, int value) in prefs)
            PlayerPrefs.SetInt(key, value);
        SceneManager.LoadScene(scene);
        Play.Reach(scene);
    }

    // The hour hand reaching the closing trigger, as the example delivers it at 16:20.
    static void Close() => Scenes.Get("Jam").SendMessage("OnTriggerEnter2D", Scenes.Get<Collider2D>("hourHand"));

    /// <summary>
    /// Counts the objects found with a tag, which the tests use to check how many cards, quests or
    /// visitors are in play.
    /// </summary>
    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    // Serves the visitor with a card of the given kind, stamped Yes or No.
    static void Hand(string cardTag, string stamp)
    {
        Card_Spawner spawner = Scenes.Get<Card_Spawner>("CardSpawner");
        // Keeping only the prefabs with the wanted tag fixes the kind of card, whatever card the
        // spawner would otherwise pick. For example, "KartuSalah" leaves only wrong cards in the
        // list.
        spawner.listCard = spawner.listCard.Where(c => c.CompareTag(cardTag)).ToArray();
        GameObject visitor = Scenes.visitor.gameObject;
        Play.Talk();
        GameObject card = Play.Card();
        Play.ToStamp(card);
        Play.Click(stamp);
        Play.ToVisitor(card, visitor);
    }

    [Fact]
    public void Opening_types_its_line_then_loads_the_menu()
    {
        Start("Opening");
        // The line is typed out gradually: right after loading only one to three characters show,
        // and Settle reads the finished sentence.
        Assert.InRange(Play.Read("Teks").Length, 1, 3);
        Assert.Equal("Selamat datang di Guild Petualang.", Play.Settle("Teks"));
        // Until allows up to four game seconds for the menu to load, and the check that follows
        // expects the opening to last at least three.
        Scenes.Until(() => Host.scene == "Main Menu", 4f);
        Assert.True(Time.time >= 3f);
    }

    [Fact]
    public void New_run_from_the_menu_wipes_the_prefs_and_Quit_ends_it()
    {
        Start("Main Menu", ("CurrentDay", 4), ("DailyScore", 300), ("DailyScore_Day1", 500));
        // Hari9 is not registered, so the stub's LoadScene refuses it and the menu stays loaded.
        Scenes.Get<MainMenu>("MainMenu").sceneName = "Hari9";
        Play.Click("Play");
        Scenes.Frame();
        Assert.Equal("Main Menu", Host.scene);

        Scenes.Get<MainMenu>("MainMenu").sceneName = "Gameplay";
        // The key is set again so that the check below proves this click, the one that loads
        // Gameplay, removes it.
        PlayerPrefs.SetInt("DailyScore_Day1", 500);
        Play.Click("Play");
        Assert.Equal("Gameplay", Host.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentDay"));
        // A default of -1 tells a missing key from a stored zero, so the new run must write
        // DailyScore as 0 rather than delete it.
        Assert.Equal(0, PlayerPrefs.GetInt("DailyScore", -1));
        Assert.False(PlayerPrefs.HasKey("DailyScore_Day1"));

        Start("Main Menu");
        Play.Click("TombolQuit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void Music_and_sounds_one_persistent_music_source_and_one_shots()
    {
        Start("Main Menu");
        AudioSource music = AudioManager.instance.bgmSource;
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("Tema", music.clip.name);
        Play.Click("Play");
        Assert.Contains(Host.oneShots, c => c.name == "Klik");

        Play.Reach("Gameplay");
        Assert.True(music.isPlaying);
        SceneManager.LoadScene("Main Menu");
        Scenes.Frame();
        Play.Reach("Main Menu");
        // The stub's == treats a destroyed object as null, so this passes once the AudioManager
        // that came with the reloaded menu is destroyed. The next line checks that the first
        // manager's music source is still the one in use.
        Assert.True(Scenes.Get("AudioManager") == null);
        Assert.Same(music, AudioManager.instance.bgmSource);

        AudioManager.instance.PauseAudio();
        // Pausing acts on the global AudioListener as well as on the music source, and resuming
        // undoes both.
        Assert.True(AudioListener.pause && !music.isPlaying);
        AudioManager.instance.ResumeAudio();
        Assert.True(!AudioListener.pause && music.isPlaying);
    }

    [Fact]
    public void Volume_settings_set_the_mixer_in_decibels_and_are_remembered()
    {
        Start("Main Menu");
        Assert.True(Scenes.mixer.GetFloat("Music", out float music) && music == 0f);
        Scenes.Get<Slider>("Musik").value = 0.5f;
        Scenes.Get<VolumeSetting>("Volume").SetMusicVolume();
        Scenes.Get<Slider>("SFX").value = 0.1f;
        Scenes.Get<VolumeSetting>("Volume").SetSFXVolume();
        Scenes.mixer.GetFloat("Music", out music);
        Scenes.mixer.GetFloat("SFX", out float sfx);
        // The expected values are 20·log10 of the slider value: 0.5 gives about -6.02 dB and 0.1
        // gives -20 dB.
        Assert.Equal(-6.02f, music, 2);
        Assert.Equal(-20f, sfx, 3);

        SceneManager.LoadScene("Main Menu");
        Scenes.Frame();
        Play.Reach("Main Menu");
        // After the menu reloads, the sliders show the last values set, so the settings outlast
        // the scene.
        Assert.Equal(0.5f, Scenes.Get<Slider>("Musik").value);
        Assert.Equal(0.1f, Scenes.Get<Slider>("SFX").value);
    }

    [Fact]
    public void Pause_stops_time_typing_and_sound_until_resumed()
    {
        Start("Main Menu");
        Play.Click("Play");
        Play.Reach("Gameplay");
        Slider patience = Scenes.visitor.transform.Find("Kesabaran").GetComponent<Slider>();
        Host.Press(KeyCode.Escape);
        Scenes.Frame();
        (float clock, string typed, float left) = (Play.Clock(), Play.Read("Kalimat"), patience.value);
        Scenes.Wait(2f);
        Assert.True(Scenes.Get("PausePanel").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal((clock, typed, left), (Play.Clock(), Play.Read("Kalimat"), patience.value));
        Host.Press(KeyCode.Escape);
        Scenes.Wait(0.5f);
        Assert.False(Scenes.Get("PausePanel").activeSelf);
        // Half a second after the second Escape, both the clock and the typing have moved on.
        Assert.True(Play.Clock() > clock && Play.Read("Kalimat") != typed);

        Play.Click("TombolJeda");
        Assert.True(AudioListener.pause && !AudioManager.instance.bgmSource.isPlaying && Time.timeScale == 0f);
        Play.Click("Resume");
        Assert.True(!AudioListener.pause && AudioManager.instance.bgmSource.isPlaying && Time.timeScale == 1f);

        Play.Click("TombolJeda");
        Play.Click("Keluar");
        // Leaving through Keluar must load the menu with the time scale back at 1 and the music
        // playing, so the paused state does not carry over.
        Assert.Equal(("Main Menu", 1f, true), (Host.scene, Time.timeScale, AudioManager.instance.bgmSource.isPlaying));
        Play.Reach("Main Menu");
        Play.Click("Play");
        Play.Reach("Gameplay");
        // The game is paused again before Quit is called directly, which checks that Quit itself
        // lifts the audio pause.
        Host.Press(KeyCode.Escape);
        Scenes.Frame();
        Scenes.Get<Pause>("Pause").Quit(); // as a quit button with no other listener
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void Visitor_talks_line_by_line_then_the_card_spawns()
    {
        foreach (string day in new[] { "Gameplay", "Hari2" })
        {
            Start(day);
            // Right after loading, the first line is only partly typed, at one to five characters.
            Assert.InRange(Play.Read("Kalimat").Length, 1, 5);
            Host.Click();
            Scenes.Frame();
            string first = Play.Settle("Kalimat");
            // The dialogue set is found from the first line, and the portrait names then carry the
            // same number, such as Petualang2 and Resepsionis2 for set 2.
            string set = first == Set1[0] ? "1" : "2";
            Assert.Equal(("Petualang", "Petualang" + set), (Play.Read("Pembicara"), Scenes.Get<SpriteRenderer>("Potret").sprite.name));
            Host.Click();
            Scenes.Frame();
            Play.Settle("Kalimat");
            Assert.Equal(("Resepsionis", "Resepsionis" + set), (Play.Read("Pembicara"), Scenes.Get<SpriteRenderer>("Potret").sprite.name));
            // No card exists while the dialogue runs. The click that closes the dialogue spawns
            // the card and shows the idle chatter.
            Assert.Null(Play.Card());
            Host.Click();
            Scenes.Frame();
            Assert.False(Scenes.Get("Dialog").activeSelf);
            Assert.NotNull(Play.Card());
            Assert.True(Scenes.Get("Obrolan").activeSelf);
        }
        Start("Gameplay");
        Play.Talk();
        // On the first day the tutorial is open once the talk ends, and TutupBuku hides the book.
        Assert.True(Scenes.Get("Tutorial").activeSelf);
        Play.Click("TutupBuku");
        Assert.False(Scenes.Get("Buku").activeSelf);
    }

    [Fact]
    public void Visitor_with_a_choice_plays_the_picked_set_and_starts_the_card_once()
    {
        Start("Hari3");
        // Ya is clicked before any choice is offered. The speaker still reads Ketua Guild, and Ya
        // stays hidden until the line settles and the next click shows both buttons.
        Play.Click("Ya");
        Assert.Equal("Ketua Guild", Play.Read("Pembicara"));
        Assert.Equal("Ketua", Scenes.Get<SpriteRenderer>("Potret").sprite.name);
        Play.Settle("Kalimat");
        Assert.False(Scenes.Get("Ya").activeSelf);
        Host.Click();
        Scenes.Frame();
        Assert.True(Scenes.Get("Ya").activeSelf && Scenes.Get("Tidak").activeSelf);

        // After Tidak and then Ya, the buttons are hidden and the set-2 visitor's line plays with
        // the Petualang2 portrait.
        Play.Click("Tidak");
        Play.Click("Ya");
        Assert.False(Scenes.Get("Ya").activeSelf);
        Assert.Equal("Halo! Aku butuh bantuan guild.", Play.Settle("Kalimat"));
        Assert.Equal("Petualang2", Scenes.Get<SpriteRenderer>("Potret").sprite.name);
        Play.Talk();
        Assert.Equal(1, Count("Kartu") + Count("KartuSalah"));
        Assert.True(Scenes.Get("Obrolan").activeSelf);

        // After the visitor is killed with damage and the next one is talked to, there must still
        // be exactly one card in play.
        Scenes.visitor.GetComponent<EnemyHealth>().TakeDamage(100f);
        Scenes.Wait(0.2f);
        Play.Talk();
        Assert.Equal(1, Count("Kartu") + Count("KartuSalah"));
    }

    [Fact]
    public void Idle_chatter_types_every_line_seven_seconds_apart_and_starts_over()
    {
        string[] lines = { "Ramai sekali hari ini.", "Ada quest baru di papan?", "Kopi di guild enak.", "Aku lapar..." };
        Start("Hari2");
        Play.Talk();
        string[] seen = new string[5];
        for (int i = 0; i < 5; i++)
        {
            // Each line must stay unchanged for 6.5 s and must have changed by 7.2 s, which pins
            // the interval at about seven seconds.
            seen[i] = Play.Settle("ObrolanTeks");
            Scenes.Wait(6.5f);
            Assert.Equal(seen[i], Play.Read("ObrolanTeks"));
            Scenes.Wait(0.7f);
        }
        // Sorting both sides checks that the first four lines are the four lines, once each, in
        // any order. The fifth shows the cycle starting over.
        Assert.Equal(lines.OrderBy(l => l), seen.Take(4).OrderBy(l => l));
        Assert.Contains(seen[4], lines);
    }

    [Fact]
    public void Request_card_opens_one_quest_that_stays_until_the_visitor_leaves()
    {
        Start("Gameplay");
        Play.Talk();
        GameObject card = Play.Card();
        Assert.Same(Scenes.Get("TitikKartu").transform, card.transform.parent);
        Play.ClickCard(card);
        // A second click on the same card must not open a second quest.
        Play.ClickCard(card);
        Assert.Equal(1, Count("KartuQuest"));
        GameObject quest = GameObject.FindWithTag("KartuQuest");
        string request = Play.Request();
        // The request depends on the card's tag: a Kartu card gives one of the two proper
        // requests, and any other tag gives one of the two improper ones.
        Assert.Contains(request, card.CompareTag("Kartu") ? new[] { "Antar surat ke desa sebelah", "Basmi slime di ladang" } : new[] { "Curi harta raja", "Bakar hutan elf" });
        quest.transform.Find("Tutup").GetComponent<Button>().onClick.Invoke();
        Scenes.Frame();
        Assert.Equal(0, Count("KartuQuest"));

        Play.ClickCard(card);
        // Opening the card again shows the same request, so the request is kept for the card and
        // not drawn again on each click.
        Assert.Equal(request, Play.Request());
        Play.ToStamp(card);
        Play.Click("No");
        Play.ToVisitor(card, Scenes.visitor.gameObject);
        Scenes.Wait(1.5f);
        // After the card is handed back and 1.5 s pass, both quest keys have been deleted.
        Assert.False(PlayerPrefs.HasKey("currentCorrectQuest") || PlayerPrefs.HasKey("currentQuest"));
    }

    [Fact]
    public void Drag_and_stamp_tilts_snaps_and_retags_the_card()
    {
        Start("Gameplay");
        Play.Talk();
        GameObject card = Play.Card();
        GameObject hint = Scenes.visitor.transform.Find(card.CompareTag("Kartu") ? "Petunjuk" : "PetunjukNgaco").gameObject;
        // The card is pressed at its own position and dragged to x = -3, which tilts it to -4
        // degrees. On release it sits at x = -5 and is level again.
        Input.mousePosition = card.transform.position;
        card.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(-3f, 0f);
        card.SendMessage("OnMouseDrag");
        Assert.Equal(-4f, card.transform.eulerAngles.z);
        // The hint that shows while the card is over the visitor matches the card's tag, and it
        // hides when the card leaves.
        Scenes.visitor.gameObject.SendMessage("OnTriggerEnter2D", card.GetComponent<Collider2D>());
        Assert.True(hint.activeSelf);
        Scenes.visitor.gameObject.SendMessage("OnTriggerExit2D", card.GetComponent<Collider2D>());
        Assert.False(hint.activeSelf);
        card.SendMessage("OnMouseUp");
        Assert.Equal((-5f, 0f), (card.transform.position.x, card.transform.eulerAngles.z));

        Play.ToStamp(card);
        // Moving the card to the stamp puts it at x = 5.
        Assert.Equal(5f, card.transform.position.x);
        GameObject[] prefabs = Scenes.Get<Card_Spawner>("CardSpawner").listCard;
        foreach ((string button, string kartu, string salah, string sprite, string sound) in new[] { ("Yes", "Yes", "YesTapiSalah", "KartuYes", "Setuju"), ("No", "No", "No", "KartuNo", "Tolak") })
        {
            // Fresh copies of both prefabs are made for each stamp. Yes tags the first copy Yes
            // and the second YesTapiSalah, while No tags both No. Every copy gets the stamp's
            // sprite, and the stamp's sound is the last one-shot played.
            GameObject[] cards = prefabs.Select(p => Object.Instantiate(p, p.transform.position, Quaternion.identity)).ToArray();
            Scenes.Frame();
            Play.Click(button);
            Scenes.Frame();
            Assert.Equal((kartu, salah), (cards[0].tag, cards[1].tag));
            Assert.All(cards, c => Assert.Equal(sprite, c.GetComponent<SpriteRenderer>().sprite.name));
            Assert.Equal(sound, Host.oneShots.Last().name);
        }
    }

    [Fact]
    public void Hand_the_card_over_a_right_yes_earns_100_and_brings_the_next_visitor()
    {
        Start("Gameplay");
        KasihKeNPC visitor = Scenes.visitor;
        Hand("Kartu", "Yes");
        // A right card stamped Yes raises the reputation from 0 to 100.
        Assert.Equal("Reputasi: 100", Play.Read("Skor"));
        Assert.Equal("Senang", visitor.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(visitor.transform.Find("Dikasih").gameObject.activeSelf);
        GameObject popUp = GameObject.Find("PopUpBenar(Clone)");
        float y = popUp.transform.position.y;
        Scenes.Wait(0.5f);
        // The pop-up rises while it is shown.
        Assert.True(popUp.transform.position.y > y);
        Scenes.Wait(0.7f);
        // The served visitor is still there 1.2 s after the pop-up appears and is gone by 1.35 s.
        // The pop-up outlives the visitor and is gone by 1.55 s.
        Assert.True(visitor != null);
        Scenes.Wait(0.15f);
        Assert.True(visitor == null && popUp != null);
        Scenes.Wait(0.2f);
        Assert.True(popUp == null);
        // The next visitor is placed under SpawnerNpc.
        Assert.Same(Scenes.Get("SpawnerNpc").transform, Scenes.visitor.transform.parent);
    }

    [Fact]
    public void Hand_the_card_over_a_no_keeps_and_a_wrong_yes_costs_down_to_zero()
    {
        Start("Gameplay", ("DailyScore", 100));
        KasihKeNPC visitor = Scenes.visitor;
        // Starting from 100, a wrong card stamped No keeps the reputation at 100. A wrong Yes then
        // costs 100, down to 0, and a second wrong Yes leaves it at 0 rather than -100. The 1.5 s
        // waits let each served visitor leave before the next Hand.
        Hand("KartuSalah", "No");
        Assert.Equal("Kecewa", visitor.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Reputasi: 100", Play.Read("Skor"));
        Scenes.Wait(1.5f);
        Hand("KartuSalah", "Yes");
        Assert.Equal("Reputasi: 0", Play.Read("Skor"));
        Scenes.Wait(1.5f);
        Hand("KartuSalah", "Yes");
        Assert.Equal(0, PlayerPrefs.GetInt("DailyScore"));
    }

    [Fact]
    public void Visitor_runs_out_of_patience_costs_100_once_and_is_replaced()
    {
        Start("Gameplay", ("DailyScore", 300));
        KasihKeNPC visitor = Scenes.visitor;
        Slider patience = visitor.transform.Find("Kesabaran").GetComponent<Slider>();
        Scenes.Wait(10f);
        // With a precision of 0, the patience must round to 20 after ten seconds. The visitor must
        // then leave within another 21 s, which costs 100 (300 to 200) and leaves one NPC.
        Assert.Equal(20f, patience.value, 0);
        Scenes.Until(() => visitor == null, 21f);
        Assert.Equal("Reputasi: 200", Play.Read("Skor"));
        Assert.NotNull(GameObject.Find("PopUpSalah(Clone)"));
        Assert.Equal(1, Count("NPC"));

        Scenes.Frame();
        // A visitor killed with damage is replaced without a change in reputation, so only running
        // out of patience costs the 100.
        Scenes.visitor.GetComponent<EnemyHealth>().TakeDamage(100f);
        Scenes.Wait(0.1f);
        Assert.Equal(1, Count("NPC"));
        Assert.Equal("Reputasi: 200", Play.Read("Skor"));
    }

    [Fact]
    public void Closing_time_stops_the_clock_and_shows_the_days_reputation()
    {
        Start("Gameplay", ("DailyScore", 1000));
        Scenes.Wait(1f);
        Assert.InRange(Play.Clock(), 7.05f, 7.1f);
        Play.Talk();
        Play.ClickCard(Play.Card());
        Scenes.Until(Play.Closed, 160f);
        float closed = Play.Clock();
        Scenes.Wait(1f);
        Assert.Equal(closed, Play.Clock());
        // 16.33 to 16.4 brackets the 16:20 closing named in the Close comment (16 + 20/60 ≈
        // 16.33), and the clock must stay there once the day is closed.
        Assert.InRange(closed, 16.33f, 16.4f);
        Assert.Equal(("Tutup", Color.red), (Play.Read("BukaTutup"), Scenes.Get<TMP_Text>("BukaTutup").color));
        // From a start of 1000, the day's result must read 500, and no quest card or NPC may
        // remain after closing.
        Assert.Equal("Reputasi : 500", Play.Read("Hasil"));
        Assert.Equal(0, Count("KartuQuest") + Count("NPC"));
    }

    [Fact]
    public void Next_day_at_17_keeps_the_days_reputation_and_loads_the_next()
    {
        Start("Gameplay");
        Assert.True(Scenes.Get("TransisiMasuk").activeSelf);
        Scenes.Wait(1.1f);
        // The entrance transition is destroyed within 1.1 s of the load.
        Assert.True(Scenes.Get("TransisiMasuk") == null);
        Scenes.Get<ScoreManager>("ScoreManager").UpdateScore(300);
        Close();
        Timer timer = Scenes.Get<Timer>("HasilScore");
        // After closing, the readings step ten minutes for each second waited: 16:20 at 0.5 s,
        // then 16:30, 16:40 and 16:50. Only 16:30 shows Peringatan.
        foreach ((int minute, bool shown) in new[] { (20, false), (30, true), (40, false), (50, false) })
        {
            Scenes.Wait(minute == 20 ? 0.5f : 1f);
            Assert.Equal((16, minute, shown), (timer.currentHour, timer.currentMinute, Scenes.Get("Peringatan").activeSelf));
        }
        Scenes.Wait(1f);
        // At 17:00 the scene is still Gameplay, and the next day is reached after that.
        Assert.Equal(("17:00", "Gameplay"), (Play.Read("Waktu"), Host.scene));
        Assert.Equal("Reputasi : 300", Play.Read("Hasil"));
        Play.Reach("Hari2");
        // The day's 300 is saved as DailyScore_Day1, the day counter moves to 2, and the daily
        // score starts again at 0.
        Assert.Equal((300, 2, 0), (PlayerPrefs.GetInt("DailyScore_Day1"), PlayerPrefs.GetInt("CurrentDay"), PlayerPrefs.GetInt("DailyScore")));
        Assert.Equal("Reputasi: 0", Play.Read("Skor"));
    }

    [Fact]
    public void Ending_sums_the_days_and_is_good_from_500()
    {
        // 300+0+200+0+0 = 500 gives the good ending and 300+0+100+0+0 = 400 the bad one. Day 5
        // shows the total of the first four days before its own score is added.
        foreach ((int[] days, string ending) in new[] { (new[] { 300, 0, 200, 0, 0 }, "GoodEnding"), (new[] { 300, 0, 100, 0, 0 }, "BadEnding") })
        {
            Start("Gameplay");
            for (int day = 1; day <= 5; day++)
            {
                Play.Reach(Scenes.DayScene(day));
                if (day == 5)
                    Assert.Equal("Total Reputasi: " + days.Take(4).Sum(), Play.Read("TotalTeks"));
                Scenes.Get<ScoreManager>("ScoreManager").UpdateScore(days[day - 1]);
                Close();
                Scenes.Frame();
                Assert.Equal("Reputasi : " + days[day - 1], Play.Read("Hasil"));
            }
            Play.Reach("EndingScene");
            Assert.Equal("TOTAL REPUTASI: " + days.Sum(), Play.Read("Teks"));
            Scenes.Until(() => Host.scene == ending, 3.1f);
            // The ending removes CurrentDay before it returns to the menu.
            Assert.False(PlayerPrefs.HasKey("CurrentDay"));
            Scenes.Until(() => Host.scene == "Main Menu", 3.1f);
        }
    }

    [Fact]
    public void Ending_by_the_day_end_button_needs_a_total_of_1000()
    {
        foreach ((int total, string ending) in new[] { (900, "GoodEnding"), (800, "BadEnding") })
        {
            // TotalScore plus the day's 100 makes 900 + 100 = 1000 for the good ending and 800 +
            // 100 = 900 for the bad one. The day is still saved as day 1, and the counter moves to
            // 2 before the ending loads.
            Start("Gameplay", ("TotalScore", total));
            Scenes.Get<ScoreManager>("ScoreManager").UpdateScore(100);
            Close();
            Scenes.Frame();
            Play.Click("HariBerikutnya");
            Assert.Equal((100, 2), (PlayerPrefs.GetInt("DailyScore_Day1"), PlayerPrefs.GetInt("CurrentDay")));
            Play.Reach(ending);
            Assert.Equal("Total Reputasi: " + (total + 100), Play.Read("TotalTeks"));
        }
    }

    [Fact]
    public void Dropdown_sample_shows_both_values_or_asks_for_a_choice()
    {
        Start("Main Menu");
        Play.Click("Kirim");
        // Sending with neither dropdown chosen shows the error. With values 1 and 2 it prints both
        // values, joined by " - ".
        Assert.Equal("Error: Please make a selection", Play.Read("DropdownTeks"));
        Scenes.Get<TMP_Dropdown>("Pilihan").value = 1;
        Scenes.Get<TMP_Dropdown>("PilihanKosong").value = 2;
        Play.Click("Kirim");
        Assert.Equal("Selected values:\n1 - 2", Play.Read("DropdownTeks"));
    }
}
