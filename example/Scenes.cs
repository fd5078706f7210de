// The build's scenes, made in code with the fields a scene file would set, and the engine's part that the stand-in
// leaves to the host: the visitor's arrival event and the clock hand reaching the closing trigger.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds every scene of the build in code and registers it in Host.scenes. It keeps a table from
/// names to the objects of the loaded scene for Run to look up. On each frame it also watches for a
/// newly arrived visitor and for the clock hand passing the closing angle.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Holds only the scene being built or played, because the wrapper in Scene clears it before
    /// each build. Objects made inside prefabs are entered too: both visitors make a child called
    /// "Dikasih", so Get("Dikasih") gives the second visitor prefab's child, not the copy in the
    /// scene.
    /// </summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// Set by each day build to that day's dialogue starter; Frame calls it once for every new
    /// visitor it detects.
    /// </summary>
    static Action arrive;
    /// <summary>
    /// The last scene name printed, so the "== name" heading appears once per change of scene
    /// rather than every frame.
    /// </summary>
    static string shown;
    /// <summary>
    /// The last visitor seen; Run waits for this to change to know the visitor it served has been
    /// replaced.
    /// </summary>
    public static KasihKeNPC visitor;
    /// <summary>
    /// Created once and handed to every Menu build, so reloading the menu gives VolumeSetting the
    /// same mixer instance each time.
    /// </summary>
    public static readonly AudioMixer mixer = new AudioMixer();

    /// <summary>
    /// Day 1 is "Gameplay", the scene MainMenu's sceneName points to, and later days are numbered:
    /// DayScene(3) gives "Hari3".
    /// </summary>
    public static string DayScene(int day) => day == 1 ? "Gameplay" : "Hari" + day;

    /// <summary>
    /// Must run before the first LoadScene, since a scene exists only as an entry in Host.scenes.
    /// </summary>
    public static void Register()
    {
        Scene("Opening", Opening);
        Scene("Main Menu", Menu);
        for (int day = 1; day <= 5; day++)
        {
            // A for loop has a single variable, so without this copy every lambda would see its
            // value after the loop, 6, and build Day(6).
            int d = day;
            Scene(DayScene(d), () => Day(d));
        }
        Scene("EndingScene", () => Add<EndinngScene>(Obj("Ending"), ("hasilAkhirText", Text("Teks"))));
        Scene("GoodEnding", () => Ending("Guild makin terkenal berkat kamu!"));
        Scene("BadEnding", () => Ending("Guild kehilangan kepercayaan..."));
    }

    /// <summary>
    /// Host.Load destroys the old roots first and then runs this wrapper with Awake held back, so
    /// the whole scene is wired up before any behaviour wakes.
    /// </summary>
    static void Scene(string name, Action build) => Host.scenes[name] = () =>
    {
        named.Clear();
        build();
    };

    // What the builder made under this name in the loaded scene, active or not.
    public static GameObject Get(string name) => named.GetValueOrDefault(name);
    /// <summary>
    /// Unlike Get, a name that is not in the scene makes the indexer throw KeyNotFoundException
    /// instead of giving null.
    /// </summary>
    public static T Get<T>(string name) => named[name].GetComponent<T>();

    /// <summary>
    /// Runs one host frame and then does the work a scene's event wiring and physics would do: it
    /// fires arrive for a new visitor and sends the closing trigger to the clock.
    /// </summary>
    public static void Frame()
    {
        Host.RunFrame();
        if (Host.scene != shown)
            Console.WriteLine("== " + (shown = Host.scene));
        KasihKeNPC arrived = UnityEngine.Object.FindObjectOfType<KasihKeNPC>();
        // Detection is by identity: between visitors FindObjectOfType gives null and visitor keeps
        // the old one, so arrive runs once per new KasihKeNPC.
        if (arrived != null && arrived != visitor)
        {
            visitor = arrived;
            arrive();
        }
        Jam jam = UnityEngine.Object.FindObjectOfType<Jam>();
        GameObject hand = GameObject.FindWithTag("KenaJam");
        // The z angle is used as stored. Run.Clock reads the same angle as -z/30 hours, so -490
        // reads as 16.33. The trigger is sent on every frame while Jam stays enabled and the hand
        // is at or past that angle.
        if (jam != null && jam.enabled && hand.transform.eulerAngles.z <= -490f) // 16:20
            jam.gameObject.SendMessage("OnTriggerEnter2D", hand.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Counts frames in unscaled frameSeconds, so it still ends while the game is paused with
    /// timeScale at 0. Wait(1f) runs 50 frames at 0.02 seconds each.
    /// </summary>
    public static void Wait(float seconds)
    {
        for (float t = 0f; t < seconds; t += Host.frameSeconds)
            Frame();
    }

    /// <summary>
    /// Tests done before each frame, so it returns at once when the condition already holds. Time
    /// is counted in unscaled frames: the default of 300 seconds allows about 15000 frames before
    /// it throws.
    /// </summary>
    public static void Until(Func<bool> done, float seconds = 300f)
    {
        for (float t = 0f; !done(); t += Host.frameSeconds)
        {
            if (t > seconds) throw new TimeoutException("the game did not get there");
            Frame();
        }
    }

    /// <summary>
    /// Every object made here is registered under its name, overwriting any earlier entry with that
    /// name. It is deactivated last, after its parent is set.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = "Untagged", float x = 0f, float y = 0f)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return named[name] = g;
    }

    // Sets a component's fields as the scene file would, private serialized ones included.
    static T Add<T>(GameObject g, params (string field, object value)[] fields) where T : Component, new()
    {
        T c = g.AddComponent<T>();
        foreach ((string field, object value) in fields)
            typeof(T).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(c, value);
        return c;
    }

    static TextMeshProUGUI Text(string name, Transform parent = null, string text = "") => Add<TextMeshProUGUI>(Obj(name, parent), ("text", text));
    /// <summary>
    /// Listeners run in the order given: the Yes button runs forKartu, then forSalah, then the
    /// approve sound.
    /// </summary>
    static Button Button(string name, Transform parent = null, params Action[] calls)
    {
        Button b = Obj(name, parent).AddComponent<Button>();
        foreach (Action call in calls) b.onClick.AddListener(call);
        return b;
    }
    /// <summary>
    /// Assets with only a name and no picture or sound data.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };
    static Sprite[] Arts(params string[] names) => names.Select(Art).ToArray();

    /// <summary>
    /// The opening types a welcome line, plays the video component and hands sceneopening the name
    /// of the next scene.
    /// </summary>
    static void Opening()
    {
        Add<NampilinTeks>(Obj("Pembuka"), ("textMeshPro", Text("Teks")), ("fullText", "Selamat datang di Guild Petualang."));
        Obj("Video").AddComponent<vidioplayer>();
        Add<sceneopening>(Obj("Opening"), ("nextSceneName", "Main Menu"));
    }

    static void Menu()
    {
        GameObject audio = Obj("AudioManager");
        // Both audio sources sit on the AudioManager's own object.
        Add<AudioManager>(audio, ("bgmSource", audio.AddComponent<AudioSource>()), ("sfxSource", audio.AddComponent<AudioSource>()), ("bgmClip", Clip("Tema")));
        AudioClip click = Clip("Klik");
        // The click sound looks up AudioManager.instance when the button is clicked, not when the
        // menu is built.
        Add<MainMenu>(Obj("MainMenu"), ("playButton", Button("Play", null, () => AudioManager.instance.PlaySFX(click))), ("sceneName", "Gameplay"));
        Add<quit>(Obj("Quit"), ("quitButton", Button("TombolQuit")));
        Slider music = Obj("Musik").AddComponent<Slider>(), sfx = Obj("SFX").AddComponent<Slider>();
        foreach (Slider s in new[] { music, sfx })
            (s.minValue, s.maxValue, s.value) = (0.0001f, 1f, 1f);
        Add<VolumeSetting>(Obj("Volume"), ("myMixer", mixer), ("musicSlider", music), ("sfxSlider", sfx));
        TMP_Dropdown plain = Obj("Pilihan").AddComponent<TMP_Dropdown>(), withPlaceholder = Obj("PilihanKosong").AddComponent<TMP_Dropdown>();
        // Only the second dropdown starts at -1; the plain one keeps its default value.
        withPlaceholder.value = -1;
        DropdownSample sample = Add<DropdownSample>(Obj("Dropdown"), ("text", Text("DropdownTeks")), ("dropdownWithoutPlaceholder", plain), ("dropdownWithPlaceholder", withPlaceholder));
        Button("Kirim", null, sample.OnButtonClick);
    }

    static void Ending(string words)
    {
        Add<NampilinTeks>(Obj("Cerita"), ("textMeshPro", Text("Teks")), ("fullText", words));
        Add<totalscoredisplay>(Obj("Total"), ("hasilScoreText", Text("TotalTeks")));
        Add<PindahScene>(Obj("Pindah"), ("sceneTujuan", "Main Menu"));
    }

    static void Day(int day)
    {
        // The MainCamera tag is what Camera.main searches for.
        Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        // The score text "Skor" is what Run prints after each visitor.
        ScoreManager score = Add<ScoreManager>(Obj("ScoreManager"), ("scoreText", Text("Skor")));
        Add<DestroyTansisi>(Obj("TransisiMasuk"), ("waktuDestroy", 1));

        // The visitors: two prefabs that name each other as the next one, the first one in the scene.
        GameObject up = PopUp("PopUpBenar", "+100"), down = PopUp("PopUpSalah", "-100");
        GameObject a = Visitor("Petualang", up, down), b = Visitor("Petualang2", up, down);
        // The two tuples set the link both ways in one loop, and KasihKeNPC and EnemyHealth of a
        // visitor get the same next prefab.
        foreach ((GameObject one, GameObject other) in new[] { (a, b), (b, a) })
        {
            one.GetComponent<KasihKeNPC>().petualangBaru = other;
            one.GetComponent<EnemyHealth>().petualangBaru = other;
        }
        GameObject spawner = Obj("SpawnerNpc", y: 3f);
        // Only the first visitor is copied into the scene, at the spawner's point (0, 3); the
        // second stays a prefab.
        UnityEngine.Object.Instantiate(a, spawner.transform.position, Quaternion.identity, spawner.transform);

        // The request cards, the stamp and its Yes/No buttons.
        Vector3 cardPoint = new Vector3(-5f, 0f);
        // The two quest types keep their lists in fields with different names, so the field name
        // is passed along with the quests.
        GameObject kartu = Card("Kartu", Quest<RandomQuestBenar>("daftarQuestBenar", "Antar surat ke desa sebelah", "Basmi slime di ladang"), cardPoint);
        GameObject salah = Card("KartuSalah", Quest<RandomQuestSalah>("daftarQuest", "Curi harta raja", "Bakar hutan elf"), cardPoint);
        Add<Card_Spawner>(Obj("CardSpawner"), ("listCard", new[] { kartu, salah }), ("spawnPoint", Obj("TitikKartu", x: -5f).transform));
        GameObject stamp = Obj("Stample", x: 5f);
        // Run's drag sends OnTriggerStay2D and OnTriggerExit2D to this object with the card's
        // collider.
        stamp.AddComponent<Collider2D>();
        Add<Stample>(stamp, ("UI_Stample", Obj("UIStample", stamp.transform)));
        AudioStample sound = Add<AudioStample>(stamp, ("suaraApprove", Clip("Setuju")), ("suaraDecline", Clip("Tolak")));
        // Two TagChangers share the stamp, each with a single tag. Both are wired to Yes and No,
        // so one click reaches the changer for either card.
        TagChanger forKartu = Add<TagChanger>(stamp, ("tagToChange", new[] { "Kartu" }));
        TagChanger forSalah = Add<TagChanger>(stamp, ("tagToChange", new[] { "KartuSalah" }));
        Button("Yes", null, forKartu.ChangeTagToYes, forSalah.ChangeTagToYesTapiSalah, sound.PlayApproveSound);
        Button("No", null, forKartu.ChangeTagToNo, forSalah.ChangeTagToNo, sound.PlayDeclineSound);

        // The day's dialogue, started when a visitor arrives, and the idle chatter after it.
        GameObject canvas = Obj("Dialog", active: false);
        (string, object)[] view = { ("dialogueCanvas", canvas), ("speakerText", Text("Pembicara", canvas.transform)), ("dialogueText", Text("Kalimat", canvas.transform)) };
        SpriteRenderer portrait = Obj("Potret").AddComponent<SpriteRenderer>();
        string[] speakers = { "Petualang", "Resepsionis" };
        (string, object)[] sets =
        {
            ("speakerSet1", speakers), ("dialogueSet1", new[] { "Permisi, saya mau mengambil quest.", "Silakan, saya lihat kartunya dulu." }),
            ("speakerSet2", speakers), ("dialogueSet2", new[] { "Halo! Aku butuh bantuan guild.", "Baik, tunjukkan kartu permintaanmu." }),
        };
        Sprite[] sprites1 = Arts("Petualang1", "Resepsionis1"), sprites2 = Arts("Petualang2", "Resepsionis2");
        (string, object)[] lineSprites = { ("speakerSpriteSet1", sprites1), ("speakerSpriteSet2", sprites2) };
        // Day 1 gets the tutorial dialogue, day 3 the dialogue with a choice and every other day
        // the plain one; arrive is set to the starter of whichever was made.
        if (day == 1)
        {
            DialogNPCTutorial tutorial = Add<DialogNPCTutorial>(Obj("Dialogue"), view.Concat(sets).Concat(lineSprites).Append(("Tutorial", Obj("Tutorial", active: false))).Append(("characterSpriteRenderer", portrait)).ToArray());
            Button("TutupBuku", Obj("Buku", tag: "Book").transform, tutorial.MatikanGuideBook);
            arrive = tutorial.NyalakanDialog;
        }
        else if (day == 3)
        {
            // Declared before the buttons so their lambdas can capture it. It is assigned once the
            // buttons exist, and the lambdas read it only when clicked, so they see the component.
            DialogueChoice choice = null;
            GameObject yes = Button("Ya", canvas.transform, () => choice.ChooseOption(true)).gameObject;
            GameObject no = Button("Tidak", canvas.transform, () => choice.ChooseOption(false)).gameObject;
            choice = Add<DialogueChoice>(Obj("Dialogue"), view.Concat(sets).Concat(new (string, object)[]
            {
                ("yesButton", yes), ("noButton", no), ("characterSprite", portrait),
                ("speakerIntroSet1", new[] { "Ketua Guild" }), ("introDialogue", new[] { "Hari ini ramai. Kamu siap melayani?" }),
                ("introSprites", Arts("Ketua")), ("spritesSet1", sprites1), ("spritesSet2", sprites2),
            }).ToArray());
            arrive = choice.StartDialogue;
        }
        else
        {
            DialogueNPC npc = Add<DialogueNPC>(Obj("Dialogue"), view.Concat(sets).Concat(lineSprites).Append(("characterSpriteRenderer", portrait)).ToArray());
            arrive = npc.NyalakanDialog;
        }
        // Idle chatter has its own inactive canvas, apart from the visitor dialogue.
        GameObject chatter = Obj("Obrolan", active: false);
        Add<DialogueNPCIdle>(Obj("Idle"), ("dialogueCanvas", chatter), ("dialogueText", Text("ObrolanTeks", chatter.transform)),
            ("dialogueSet1", new[] { "Ramai sekali hari ini.", "Ada quest baru di papan?" }), ("dialogueSet2", new[] { "Kopi di guild enak.", "Aku lapar..." }));

        // The clock, and the result panel it opens at closing time.
        GameObject panel = Obj("HasilScore", active: false);
        GameObject clock = Obj("Jam");
        // The hand carries the KenaJam tag that both Frame and Run.Clock look up, and the collider
        // Frame sends with the trigger.
        Obj("hourHand", clock.transform, tag: "KenaJam").AddComponent<Collider2D>();
        Obj("minuteHand", clock.transform);
        Add<ColliderJam>(clock, ("_jam", clock.AddComponent<Jam>()), ("BukaTutup", Text("BukaTutup", null, "Buka")), ("UiHasilScore", panel), ("SpawnerNpc", spawner));
        Add<HasilScore>(panel, ("hasilScoreText", Text("Hasil", panel.transform)));
        // nextDay is the day after this one: Hari2 passes 3, and day 5 passes 6.
        Transisi transisi = Add<Transisi>(panel, ("transisiObj", Obj("Transisi", active: false)), ("nextDay", day + 1));
        Timer timer = Add<Timer>(panel, ("timerText", Text("Waktu", panel.transform, "16:00")), ("transisiScript", transisi));
        // Active itself but under the inactive panel, so it is not active in the hierarchy until
        // the panel opens.
        GameObject warning = Obj("Peringatan", panel.transform);
        Text("PeringatanTeks", warning.transform, "Guild sebentar lagi tutup!");
        Add<Peringatan>(panel, ("peringatanObj", warning), ("timerScript", timer));
        Button("HariBerikutnya", panel.transform, score.NextDay);
        // Only day 5 shows the running total, which Run prints on reaching it.
        if (day == 5)
            Add<TotalScore>(Obj("Total"), ("hasilScoreText", Text("TotalTeks")));

        // Pause, with the scene's buttons that also pause and resume the music.
        GameObject pausePanel = Obj("PausePanel");
        // With no AudioManager the null-conditional call does nothing.
        Action resumeMusic = () => AudioManager.instance?.ResumeAudio();
        Pause pause = Add<Pause>(Obj("Pause"), ("PausePanel", pausePanel),
            ("resumeButton", Button("Resume", pausePanel.transform, resumeMusic)), ("quitButton", Button("Keluar", pausePanel.transform, resumeMusic)));
        // The pause button also pauses the music, and both Resume and Keluar resume it.
        Button("TombolJeda", null, pause.PauseMenu, () => AudioManager.instance?.PauseAudio());
    }

    /// <summary>
    /// A pop-up prefab with a body given an upward start velocity of 1 and a child text showing its
    /// number.
    /// </summary>
    static GameObject PopUp(string name, string number)
    {
        GameObject popUp = Host.Prefab(name);
        Add<AngkaPopUp>(popUp, ("rb", popUp.AddComponent<Rigidbody2D>()), ("InitialVelocity", new Vector2(0f, 1f)));
        Text("Angka", popUp.transform, number);
        return popUp;
    }

    static GameObject Visitor(string name, GameObject up, GameObject down)
    {
        // Each visitor prefab is tagged NPC and placed at (0, 3). Its marker children start
        // inactive, and its patience limit, maxTime, is 30.
        GameObject v = Host.Prefab(name);
        v.tag = "NPC";
        v.transform.position = new Vector3(0f, 3f);
        SpriteRenderer look = v.AddComponent<SpriteRenderer>();
        look.sprite = Art(name);
        v.AddComponent<Collider2D>();
        Add<KasihKeNPC>(v, ("animasiKarakter", v.AddComponent<Animator>()), ("munculPopUpBenar", up), ("munculPopUpSalah", down),
            ("dikasih", Obj("Dikasih", v.transform, false)), ("gkdikasih", Obj("GkDikasih", v.transform, false)), ("spawnPoint", v.transform),
            ("characterSprite", look), ("SpritesSenang", Art("Senang")), ("SpritesKecewa", Art("Kecewa")));
        // EnemyHealth shares the wrong-answer pop-up prefab with KasihKeNPC.
        Add<EnemyHealth>(v, ("healthSlider", Obj("Darah", v.transform).AddComponent<Slider>()), ("timeSlider", Obj("Kesabaran", v.transform).AddComponent<Slider>()),
            ("fill", Obj("Fill", v.transform).AddComponent<Image>()), ("maxTime", 30f), ("munculPopUpSalah", down), ("spawnPoint", v.transform));
        Add<DiberikanAtauTidak>(v, ("MunculAprroveEnggak", Obj("Petunjuk", v.transform, false)), ("MunculAprroveEnggakNgaco", Obj("PetunjukNgaco", v.transform, false)));
        return v;
    }

    static GameObject Card(string tag, GameObject quest, Vector3 at)
    {
        // The card prefab is named and tagged with the same string, which is what Run.Card
        // searches for.
        GameObject card = Host.Prefab(tag);
        card.tag = tag;
        card.transform.position = at;
        card.AddComponent<SpriteRenderer>().sprite = Art(tag);
        Add<ChangeSpriteOnTag>(card, ("yesSprite", Art("KartuYes")), ("noSprite", Art("KartuNo")));
        card.AddComponent<Rigidbody2D>();
        card.AddComponent<Collider2D>();
        // The spawn point is the card's own transform, and the quest card prefab travels with it
        // as kartuStats.
        Add<DragObject>(card, ("initialPos", at), ("kartuStats", quest), ("spawnPoint", card.transform));
        return card;
    }

    static GameObject Quest<T>(string listField, params string[] quests) where T : MonoBehaviour, new()
    {
        // The quest card's Tutup button calls hancurkanObject; Run clicks it after reading the
        // request.
        GameObject quest = Host.Prefab("KartuQuest");
        Button("Tutup", quest.transform, quest.AddComponent<Kartu_Hilang>().hancurkanObject);
        Add<T>(quest, ("deskripsiQuest", Text("Deskripsi", quest.transform)), (listField, quests.ToList()));
        return quest;
    }
}
