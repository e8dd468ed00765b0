using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's jobs, played through the levels as the example host builds them, each from clean PlayerPrefs.
public class GameTests {
    static readonly Color red = new Color(1, 0, 0), white = new Color(1, 1, 1), black = new Color(0, 0, 0);

    /// <summary>
    /// xUnit builds a new instance per test, so every test starts on a freshly built menu with no
    /// saved dil.
    /// </summary>
    public GameTests() {
        PlayerPrefs.DeleteAll();
        Host.Load(Host.Menu);
    }

    /// <summary>
    /// "click back" hides the intro and shows player and controls, which the tests below assume.
    /// </summary>
    static karakterIslem Game(int dil = 2) {
        PlayerPrefs.SetInt("dil", dil);
        Host.Load(Host.Game);
        Host.Run("click back");
        return Host.karakter;
    }

    static float Alpha(GameObject o) => o.GetComponent<Image>().color.a;

    /// <summary>
    /// zombie true expects red lamps at 0.31 and 1.06, chromatic filter on, blur off and white
    /// images; false expects white lamps at 4 and 5, blur on and black images. Both require lamps
    /// and controls shown and the zombie hidden.
    /// </summary>
    static void AssertView(karakterIslem k, bool zombie) {
        Light point = k.pointl.GetComponent<Light>(), spot = k.spotl.GetComponent<Light>();
        Assert.Equal(zombie ? red : white, point.color);
        Assert.Equal(zombie ? red : white, spot.color);
        Assert.Equal(zombie ? 0.31f : 4f, point.intensity);
        Assert.Equal(zombie ? 1.06f : 5f, spot.intensity);
        Assert.Equal(zombie, k.kamera.GetComponent<CameraFilterPack_Color_Chromatic_Aberration>().enabled);
        Assert.Equal(!zombie, k.kamera.GetComponent<CameraFilterPack_Blur_Steam>().enabled);
        Assert.Equal(zombie ? white : black, k.soruIsareti.GetComponent<Image>().color);
        Assert.Equal(zombie ? white : black, k.resim.GetComponent<Image>().color);
        Assert.True(k.pointl.active && k.spotl.active && k.kontroller.active && !k.zombi.active);
    }

    [Fact]
    public void LanguageButtonStoresDilAndLoadsTheGame() {
        Host.Run("click tr");
        Assert.Equal(1, PlayerPrefs.GetInt("dil"));
        Assert.Equal(Host.Game, Host.level);
        Assert.True(Host.intro.TurkishObject.active);
    }

    [Fact]
    public void PlayButtonShowsTheEnglishLabelAndLoadsTheGame() {
        Host.Run("click play");
        Assert.False(Host.TurkishLabel.active);
        Assert.True(Host.EnglishLabel.active);
        Assert.Equal(Host.Game, Host.level);
        Assert.Equal(0, PlayerPrefs.GetInt("dil"));
    }

    [Fact]
    public void UnknownCommandsAndButtonsAreToldAndChangeNothing() {
        Assert.Equal("unknown command: jump", Host.Run("jump"));
        Assert.Equal("no button back", Host.Run("click back"));
        Assert.Equal(Host.Menu, Host.level);
    }

    [Theory, InlineData(0), InlineData(1), InlineData(2)]
    public void IntroShowsTheSavedLanguageUntilBackToGame(int dil) {
        if (dil > 0) PlayerPrefs.SetInt("dil", dil);
        Host.Load(Host.Game);
        Assert.Equal(dil == 1, Host.intro.TurkishObject.active);
        Assert.Equal(dil == 2, Host.intro.EnglishObject.active);
        Assert.Equal(dil == 0, Host.player.active);
        Assert.Equal(dil == 0, Host.karakter.kontroller.active);
        Host.Run("click back");
        Assert.False(Host.intro.TurkishObject.active || Host.intro.EnglishObject.active);
        Assert.True(Host.player.active && Host.karakter.kontroller.active);
    }

    [Fact]
    public void AnAmbientSoundPlaysEvery150Seconds() {
        Game();
        var a = Host.ambient;
        var sources = new[] { a.SoundSource1, a.SoundSource2, a.SoundSource3, a.SoundSource4, a.SoundSource5, a.SoundSource6 };
        Host.Run("wait 149");
        Assert.DoesNotContain(sources, s => s.isPlaying);
        Host.Run("wait 1");
        Assert.Single(sources, s => s.isPlaying);
        Host.Run("wait 150");
        Assert.Single(sources, s => s.isPlaying);
    }

    [Theory, InlineData(1, "Ozgursun"), InlineData(2, "You are free")]
    public void CharacterStartsWithTheEndTextNoKeyAndTheFirstSpawn(int dil, string text) {
        var k = Game(dil);
        Assert.Equal(text, k.bittitext.GetComponent<Text>().text);
        Assert.Equal(0.25f, Alpha(k.anahui));
        Assert.Equal(0, k.hangiresim);
        Assert.True(Host.spawn.objeler[0].active);
        Assert.False(Host.spawn.objeler[1].active);
        Assert.Same(k.ciglik, k.cigliks.clip);
        AssertView(k, true);
    }

    [Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5)]
    public void ClueBlacksOutThenShowsTheZombieAndSpawnsItsPicture(int b) {
        var k = Game();
        var clue = GameObject.FindWithTag("b" + b);
        Host.Run("touch b" + b);
        Assert.False(k.kontroller.active || k.pointl.active || k.spotl.active);
        Assert.False(clue);
        Host.Run("wait 3");
        Assert.True(k.cigliks.isPlaying);
        AssertView(k, b != 4);
        Assert.Equal(b, k.hangiresim);
        Assert.True(Host.spawn.objeler[b].active);
        Assert.True(k.soruIsareti.active);
        Assert.False(k.tresim.active);
    }

    [Fact]
    public void TakingTheKeyLightsTheKeyIcon() {
        var k = Game();
        var key = Host.spawn.objeler[0];
        Host.Run("touch anahtar");
        Assert.Equal(1f, Alpha(k.anahui));
        Assert.False(key);
    }

    [Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5)]
    public void DoorOpensOnlyWithTheKeyAndShowsItsPicture(int d) {
        var k = Game();
        var door = GameObject.FindWithTag("d" + d);
        Host.Run("touch d" + d);
        Assert.True(door);
        Assert.False(k.tresim.active);
        Assert.True(k.kontroller.active);
        Host.Run("touch anahtar");
        Host.Run("touch d" + d);
        Assert.Equal(0.25f, Alpha(k.anahui));
        Assert.False(door);
        Assert.False(k.soruIsareti.active);
        Assert.True(k.tresim.active);
        Assert.Equal("PhotoSprite" + d, k.tresim.GetComponent<Image>().sprite.name);
    }

    // The seeds give Random.Range(1, 5) = 1 (the zombie scare), 2, 4 and 3: trap objects 1, 2 and 3.
    [Theory, InlineData(1, 0), InlineData(3, 1), InlineData(2, 2), InlineData(0, 3)]
    public void TrapScaresByChance(int seed, int shown) {
        var k = Game();
        var objects = new[] { null, Host.tuzak.TrapObject1, Host.tuzak.TrapObject2, Host.tuzak.TrapObject3 };
        var trap = GameObject.FindWithTag("tuzak");
        Random.InitState(seed);
        Host.Run("touch tuzak");
        Assert.False(trap);
        if (shown == 0) Assert.False(k.kontroller.active);
        else Assert.True(objects[shown].active && k.cigliks.isPlaying);
        Assert.Equal(shown == 0 ? 0 : 1, System.Array.FindAll(objects, o => o && o.active).Length);
        Host.Run("wait 4");
        Assert.DoesNotContain(objects, o => o && o.active);
        Assert.True(k.kontroller.active);
    }

    [Fact]
    public void ZombieScareEndsInTheViewItHadBefore() {
        var k = Game();
        Random.InitState(1);
        Host.Run("touch tuzak");
        Host.Run("wait 1");
        Assert.True(k.zombi.active);
        Host.Run("wait 3");
        AssertView(k, true);
        Host.Run("touch b4");
        Host.Run("wait 3");
        Random.InitState(1);
        Host.Run("touch tuzak");
        Host.Run("wait 4");
        AssertView(k, false);
    }

    [Fact]
    public void AutosaveKeepsPositionPictureAndKeyForTheNextStart() {
        var k = Game();
        Host.Run("touch anahtar");
        Host.Run("touch b2");
        k.transform.position = new Vector3 { x = 1, y = 2, z = 3 };
        Host.Run("wait 60");
        Assert.Equal(2, PlayerPrefs.GetInt("hangiresim"));
        Assert.Equal(1, PlayerPrefs.GetInt("anahtar"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("pz", 0));
        k = Game();
        Assert.Equal(2, k.hangiresim);
        Assert.True(Host.spawn.objeler[2].active);
        Assert.Equal(1f, Alpha(k.anahui));
        Assert.Equal(2f, k.transform.position.y);
    }
}
