// The host's part, which Unity plays for the game: builds each level from the game's scripts, wired as
// its scene would be, turns typed commands into the player's clicks, touches and waiting, and prints
// what the player would see and hear. A sprite or clip is a blank placeholder with a name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static state shared by Main, Load, Run and Show: Build overwrites these fields for each level,
/// so after a script loads another level they point at destroyed objects until Run notices the
/// change and rebuilds.
/// </summary>
public static class Host {
    public const string Menu = "menu", Game = "oyun";
    /// <summary>
    /// Name of the level Build last built; Run compares it with Application.loadedLevelName to see
    /// that a button or trigger loaded a new level.
    /// </summary>
    public static string level;
    /// <summary>
    /// Replaced on every Build, so names from the old level stop working: the menu has tr, en and
    /// play, the game level only back.
    /// </summary>
    public static Dictionary<string, Action> buttons;
    /// <summary>
    /// TurkishLabel and EnglishLabel are set only when the menu is built; the other fields only
    /// when the game level is built.
    /// </summary>
    public static GameObject player, TurkishLabel, EnglishLabel;
    public static karakterIslem karakter;
    public static tuzak tuzak;
    public static Spawn spawn;
    public static AmbientSound ambient;
    public static GameLanguageSetter intro;

    static void Main() {
        Load(Menu);
        Console.WriteLine(Show());
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine("> " + line + "\n" + Run(line));
    }

    /// <summary>
    /// LoadLevel empties the scene list and drops waiting coroutines before Build adds the new
    /// objects; without it FindWithTag could still find triggers of the old level.
    /// </summary>
    public static void Load(string name) {
        Application.LoadLevel(name);
        Build();
    }

    public static string Run(string line) {
        // Clearing every source first means Show lists only sounds started by this command, for
        // example a scream from a touch or an ambient clip due within a wait.
        foreach (var s in Sounds()) s.isPlaying = false;
        // Splitting into at most two parts keeps the rest of the line as one argument; for "click
        // tr", words[1] is " tr" and the Trim gives "tr".
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1].Trim() : "";
        if (words[0] == "click" && buttons.TryGetValue(arg, out var press)) press();
        else if (words[0] == "click") return "no button " + arg;
        else if (words[0] == "touch") {
            // FindWithTag returns the first active object with the tag in scene order; a tag with
            // no match, or a touch on the menu, does nothing and still prints the view.
            var o = GameObject.FindWithTag(arg);
            // SendMessage runs OnTriggerEnter on every component of the player that has it,
            // karakterIslem and tuzak alike, passing the trigger's collider.
            if (o && level == Game) player.SendMessage("OnTriggerEnter", o.GetComponent<Collider>());
        }
        else if (words[0] == "wait" && float.TryParse(arg, CultureInfo.InvariantCulture, out var seconds)) Time.Advance(seconds);
        else return "unknown command: " + line;
        // After "click tr" on the menu, SwitchScene has loaded "oyun", so loadedLevelName no
        // longer equals level and the game level is built before Show reads it.
        if (Application.loadedLevelName != level) Build();
        return Show();
    }

    static GameObject Obj(string name, bool active = true, string tag = "Untagged") {
        var o = new GameObject(name);
        o.active = active;
        o.tag = tag;
        return o;
    }

    static T With<T>(string name, bool active = true) where T : Component, new() => Obj(name, active).AddComponent<T>();

    /// <summary>
    /// The tag doubles as the name; the Collider is what Run passes to OnTriggerEnter after finding
    /// the object by this tag.
    /// </summary>
    static GameObject Trigger(string tag, bool active = true) {
        var o = Obj(tag, active, tag);
        o.AddComponent<Collider>();
        return o;
    }

    /// <summary>
    /// Every button loads the game level; index 0 sets dilmi false, and the tests expect "play" to
    /// leave the stored dil at 0 while tr and en store 1 and 2.
    /// </summary>
    static SceneSwitcher Button(string name, int language) {
        var b = With<SceneSwitcher>(name);
        b.SceneName = Game;
        b.LanguageIndex = language;
        b.dilmi = language > 0;
        buttons[name] = b.SwitchScene;
        return b;
    }

    static GameObject Lamp(string name, float intensity) {
        var l = With<Light>(name);
        l.color = new Color(1, 0, 0);
        l.intensity = intensity;
        return l.gameObject;
    }

    /// <summary>
    /// Fields are wired first and Start is sent last, so each script's Start already sees its
    /// references set.
    /// </summary>
    static void Build() {
        // Set first, so Sounds and Show describe the new level.
        level = Application.loadedLevelName;
        buttons = new Dictionary<string, Action>();
        if (level == Menu) {
            Button("tr", 1);
            Button("en", 2);
            var play = Button("play", 0);
            play.TurkishLabel = TurkishLabel = Obj("TurkishLabel");
            play.EnglishLabel = EnglishLabel = Obj("EnglishLabel", false);
            return;
        }
        player = Obj("adam");
        // Both scripts sit on the player object, so a touch reaches both.
        var k = karakter = player.AddComponent<karakterIslem>();
        tuzak = player.AddComponent<tuzak>();
        k.kamera = Obj("kamera");
        k.kamera.AddComponent<CameraFilterPack_Color_Chromatic_Aberration>();
        k.kamera.AddComponent<CameraFilterPack_Blur_Steam>().enabled = false;
        k.pointl = Lamp("pointl", 0.31f);
        k.spotl = Lamp("spotl", 1.06f);
        k.siyah = new Color(0, 0, 0);
        k.beyaz = new Color(1, 1, 1);
        k.soruIsareti = With<Image>("soruIsareti", false).gameObject;
        k.resim = With<Image>("resim").gameObject;
        k.tresim = With<Image>("tresim", false).gameObject;
        k.anahui = With<Image>("anahui").gameObject;
        k.bittitext = With<Text>("bittitext", false).gameObject;
        k.bmenu = Obj("bmenu", false);
        k.kontroller = Obj("kontroller");
        k.zombi = Obj("zombi", false);
        tuzak.TrapObject1 = Obj("TrapObject1", false);
        tuzak.TrapObject2 = Obj("TrapObject2", false);
        tuzak.TrapObject3 = Obj("TrapObject3", false);
        k.cigliks = With<AudioSource>("cigliks");
        k.ciglik = new AudioClip { name = "ciglik" };
        k.PhotoSprite1 = new Sprite { name = "PhotoSprite1" };
        k.PhotoSprite2 = new Sprite { name = "PhotoSprite2" };
        k.PhotoSprite3 = new Sprite { name = "PhotoSprite3" };
        k.PhotoSprite4 = new Sprite { name = "PhotoSprite4" };
        k.PhotoSprite5 = new Sprite { name = "PhotoSprite5" };
        k.anahtarsprite = new Sprite { name = "anahtarsprite" };
        spawn = With<Spawn>("spawn");
        // Six inactive "anahtar" triggers, indexes 0 to 5; the tests expect index 0 active after
        // Start and index b after touching clue b.
        spawn.objeler = Enumerable.Range(0, 6).Select(i => Trigger("anahtar", false)).ToArray();
        k.spawn = spawn.gameObject;
        for (int i = 1; i <= 5; i++) {
            Trigger("b" + i);
            Trigger("d" + i);
        }
        // Three alike; each touch finds the first still active one, and destroying it removes it
        // from the scene so the next touch finds the next.
        for (int i = 0; i < 3; i++) Trigger("tuzak");
        ambient = With<AmbientSound>("ambient");
        ambient.SoundSource1 = With<AudioSource>("SoundSource1");
        ambient.SoundSource2 = With<AudioSource>("SoundSource2");
        ambient.SoundSource3 = With<AudioSource>("SoundSource3");
        ambient.SoundSource4 = With<AudioSource>("SoundSource4");
        ambient.SoundSource5 = With<AudioSource>("SoundSource5");
        ambient.SoundSource6 = With<AudioSource>("SoundSource6");
        intro = With<GameLanguageSetter>("intro");
        intro.adam = player;
        intro.kontroller = k.kontroller;
        intro.EnglishObject = Obj("EnglishObject", false);
        intro.TurkishObject = Obj("TurkishObject", false);
        // This is the only button in the game level; the tests click it to leave the intro.
        buttons["back"] = intro.oyunadon;
        // Start is sent to the player before spawn, ambient and intro; coroutines started there
        // wait on the Time clock that "wait" advances.
        foreach (var o in new GameObject[] { player, spawn.gameObject, ambient.gameObject, intro.gameObject })
            o.SendMessage("Start");
    }

    /// <summary>
    /// Empty on the menu, where karakter and ambient belong to no built level, so Run's reset and
    /// Show's sound list do nothing there.
    /// </summary>
    static AudioSource[] Sounds() => level != Game ? new AudioSource[0] : new[] {
        karakter.cigliks, ambient.SoundSource1, ambient.SoundSource2, ambient.SoundSource3,
        ambient.SoundSource4, ambient.SoundSource5, ambient.SoundSource6 };

    static string Shown(GameObject o) => o.active ? "shown" : "hidden";

    /// <summary>
    /// For example "on RGBA(1, 0, 0, 1) 0.31" for the point lamp as built.
    /// </summary>
    static string Lit(GameObject o) {
        var l = o.GetComponent<Light>();
        return (o.active ? "on " : "off ") + l.color + " " + l.intensity.ToString(CultureInfo.InvariantCulture);
    }

    public static string Show() {
        if (level == Menu)
            return $"level {level}: buttons tr, en, play; Turkish label {Shown(TurkishLabel)}, English label {Shown(EnglishLabel)}";
        var k = karakter;
        // Indexes of spawned objects that still exist and are active; after Start and touching b2
        // this gives "0 2", and taking the key at index 0 first leaves "2".
        var keys = spawn.objeler.Select((o, i) => o && o.active ? i.ToString() : null).Where(i => i != null);
        return string.Join("\n",
            $"level {level}: Turkish intro {Shown(intro.TurkishObject)}, English intro {Shown(intro.EnglishObject)}, player {Shown(player)}, controls {Shown(k.kontroller)}",
            $"lights: point {Lit(k.pointl)}, spot {Lit(k.spotl)}; chromatic filter {k.kamera.GetComponent<CameraFilterPack_Color_Chromatic_Aberration>().enabled}, blur filter {k.kamera.GetComponent<CameraFilterPack_Blur_Steam>().enabled}",
            $"question mark {Shown(k.soruIsareti)}, photo {Shown(k.tresim)} ({k.tresim.GetComponent<Image>().sprite?.name}), key icon alpha {k.anahui.GetComponent<Image>().color.a.ToString(CultureInfo.InvariantCulture)}, end text \"{k.bittitext.GetComponent<Text>().text}\" {Shown(k.bittitext)}",
            $"zombie {Shown(k.zombi)}; traps {Shown(tuzak.TrapObject1)}, {Shown(tuzak.TrapObject2)}, {Shown(tuzak.TrapObject3)}",
            $"picture {k.hangiresim}; spawned keys active: {string.Join(" ", keys)}",
            "sounds: " + string.Join(", ", Sounds().Where(s => s.isPlaying).Select(s => s.gameObject.name)));
    }
}
