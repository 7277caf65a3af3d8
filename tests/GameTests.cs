/*
 * Plays the game through Program.Start and Program.Play as the console host does, then checks the
 * objects and static fields the scripts leave behind. xUnit makes a new instance for each test, so
 * the constructor rebuilds the title scene before each one. Objects are looked up by name through
 * GameObject.Find. Each Play line runs its frames and then lets its keys go. Debug.Log output is
 * read back by pointing Console.Error at a StringWriter.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does and plays lines through it.
public class GameTests
{
    public GameTests()
    {
        Program.Start();
    }

    static void Play(string line) => Program.Play(line);
    /// <summary>
    /// Throws NullReferenceException when no live object has the name, so a test fails here rather
    /// than on a later assert.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static string Scene => SceneManager.GetActiveScene().name;
    static double Alpha(string name) => Math.Round(Get<SpriteRenderer>(name).color.a * 255);
    static float Volume(int track) => Get<AudioSource>("Music" + track).volume;

    /// <summary>
    /// The Space frame loads Planet at its end. The 100 frames of the right arrow then leave biome
    /// 3 under the cloud, which the biome bar test relies on.
    /// </summary>
    static void ToBiome3()
    {
        Play("Space");
        Play("100 RightArrow");
    }

    /// <summary>
    /// Debug.Log writes to Console.Error, so once that is redirected, the last non-empty line is
    /// the latest logged number.
    /// </summary>
    static float LastLog(StringWriter log) => float.Parse(log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Last());

    // The jobs, one test each.

    [Fact]
    public void TitleResetsTheRunAndLoadsTheScenes()
    {
        // These are set to non-default values first, so the asserts show that one title frame puts
        // them back to 0.
        _scrSky.hour = 3;
        _scrGameOverButtons.PressButtom = 1;
        Play("");
        Assert.Equal(0, _scrSky.hour);
        Assert.Equal(0, _scrGameOverButtons.PressButtom);
        Play("H");
        Assert.Equal("HowToPlay", Scene);
        Program.Start();
        Play("Space");
        Assert.Equal("Planet", Scene);
    }

    [Fact]
    public void HowToPlayShowsThreeScreensThenTheTitle()
    {
        Play("H");
        // HowToPlay is built at the end of the H frame, so its script gets its first frame here,
        // before the screens are checked.
        Play("");
        Assert.Equal("how1", Get<SpriteRenderer>("HowToPlay").sprite.name);
        Play("Space");
        Assert.Equal("how2", Get<SpriteRenderer>("HowToPlay").sprite.name);
        Play("Space");
        Assert.Equal("how3", Get<SpriteRenderer>("HowToPlay").sprite.name);
        Play("Space");
        Assert.Equal("Tittle", Scene);
    }

    [Fact]
    public void ArrowsTurnThePlanetUpToTheLimit()
    {
        Play("Space");
        Play("3 RightArrow");
        // The speed is -12 after three frames and -40 after twenty more, so it stops growing at
        // -40, and its sign drives the rotation below 0.
        Assert.Equal(-12, Get<Rigidbody2D>("Planet").angularVelocity);
        Play("20 RightArrow");
        Assert.Equal(-40, Get<Rigidbody2D>("Planet").angularVelocity);
        Assert.True(Get<Rigidbody2D>("Planet").rotation < 0);
    }

    [Fact]
    public void JumpRainsOutTheCloud()
    {
        ToBiome3();
        float before = PlayerMovement.Umidade;
        // Thirty frames of Space lower the humidity by exactly 30, and the cloud bar's scale is
        // that humidity over 100.
        Play("30 Space");
        Assert.Equal(before - 30, PlayerMovement.Umidade);
        Assert.Equal(PlayerMovement.Umidade / 100, Get<Transform>("CloudHumidity").localScale.x);
    }

    [Fact]
    public void BiomesShowTheirSpriteAndRefillTheCloud()
    {
        Play("Space");
        Play("");
        for (int i = 1; i <= 9; i++)
        {
            Assert.Equal("Biome" + i, Get<SpriteRenderer>("Biome" + i).sprite.name);
            Assert.InRange(Get<_scrBiome>("Biome" + i).Umidade, 10, 99);
        }
        Assert.Equal(2, _scrMusic.BiomaMusic);
        // The cloud holds 51 after the first Planet frame and 60 after twenty more.
        Assert.Equal(51, PlayerMovement.Umidade);
        Play("20");
        Assert.Equal(60, PlayerMovement.Umidade);
    }

    [Fact]
    public void BiomeBarShowsTheHumidityOfTheBiomeUnderIt()
    {
        ToBiome3();
        Assert.Equal(Get<_scrBiome>("Biome3").Umidade, Get<Transform>("BiomeHumidity").localScale.x);
    }

    [Fact]
    public void MusicFadesToTheActiveBiomesTrack()
    {
        Play("Space");
        Play("10");
        // Track 2 rises to 0.09 in ten frames and sits at 0.5 after sixty more, with the other two
        // at 0.
        Assert.Equal(0.09, Volume(2), 3);
        Play("60");
        Assert.Equal(new[] { 0.5f, 0, 0 }, new[] { Volume(2), Volume(3), Volume(4) });
        Play("150 RightArrow");
        Play("60");
        Assert.Equal(4, _scrMusic.BiomaMusic);
        // After the turn to biome 4's track the volumes swap over, but Music3 keeps playing at
        // volume 0.
        Assert.Equal(new[] { 0, 0, 0.5f }, new[] { Volume(2), Volume(3), Volume(4) });
        Assert.True(Get<AudioSource>("Music3").isPlaying);
    }

    [Fact]
    public void RainPutsOutTheFire()
    {
        ToBiome3();
        var log = new StringWriter();
        Console.SetError(log);
        // Biome 3's angle equals FireAngle, so the fire is in the rain here; after 170 frames it
        // has stopped and logs 0.
        Play("170");
        Assert.False(Get<ParticleSystem>("Fire").isPlaying);
        Assert.Equal(0, LastLog(log));
        // ComeBack is sent before the line's one frame, after which the fire plays again and logs
        // within 0.001 of 199.94.
        Play("Fire.ComeBack");
        Assert.True(Get<ParticleSystem>("Fire").isPlaying);
        Assert.Equal(200 - 0.06, LastLog(log), 3);
    }

    [Fact]
    public void FlamesSwayAndGoAfter31Steps()
    {
        Play("Space");
        Play("30");
        // Thirty frames sway both flames off x 0 and lift RisingFlame to y 3; the next frame
        // destroys both at its end.
        Assert.NotEqual(0, Get<Transform>("Flame").position.x);
        Assert.NotEqual(0, Get<Transform>("RisingFlame").position.x);
        Assert.Equal(3, Get<Transform>("RisingFlame").position.y, 3);
        Play("");
        Assert.Null(GameObject.Find("Flame"));
        Assert.Null(GameObject.Find("RisingFlame"));
    }

    [Fact]
    public void RainSetsItsAnimator()
    {
        Play("Space");
        Play("");
        Assert.Equal(2, Get<Animator>("Rain").GetFloat("rain"));
    }

    [Fact]
    public void SkyMovesWithTheHour()
    {
        Play("Space");
        Play("40");
        Assert.Equal(1, _scrSky.hour, 3);
        Assert.Equal(18 - 5.2, Get<Transform>("Sky").position.y, 3);
    }

    [Fact]
    public void GameOverFadesIn()
    {
        Play("Space");
        Play("G");
        // Ten frames after G the count reads 11 and the two screens stand at alpha 50 and 37;
        // fifty more frames bring them to 255 and 191.
        Play("10");
        Assert.Equal(11, _scrGameOver.gameOver);
        Assert.Equal(50, Alpha("GameOver"));
        Assert.Equal(37, Alpha("GameOverFade"));
        Play("50");
        Assert.Equal(255, Alpha("GameOver"));
        Assert.Equal(191, Alpha("GameOverFade"));
    }

    [Fact]
    public void GameOverChoiceFadesBackToTheTitle()
    {
        Play("Space");
        Play("G");
        Play("120");
        // A rendered frame may run no physics step; the key is taken all the same.
        Input.Hold(new[] { KeyCode.E });
        Engine.Frame(null, 0);
        Assert.Equal(2, _scrGameOverButtons.PressButtom);
        Assert.True(Alpha("GameOverButtons") > 0);
        Play("50");
        Assert.Equal(250, Alpha("Transition"));
        Play("");
        Assert.Equal("Tittle", Scene);
    }

    // The rules and branches the jobs rest on.

    [Fact]
    public void ReleasingTheArrowsStopsThePlanetAtOnce()
    {
        Play("Space");
        Play("20 RightArrow");
        // The first frame without arrows already stops the planet: the rotation read after it is
        // unchanged one frame later.
        Play("");
        float rotation = Get<Rigidbody2D>("Planet").rotation;
        Play("");
        Assert.Equal(0, Get<Rigidbody2D>("Planet").angularVelocity);
        Assert.Equal(rotation, Get<Rigidbody2D>("Planet").rotation);
    }

    [Fact]
    public void HumidityFloorsAt0AndBiome2RefillsItUpTo100()
    {
        ToBiome3();
        // A hundred frames of Space hold humidity at 0. Fifty frames of the left arrow then reach
        // biome 2, which adds 2 in one frame, later 0.5 a frame, and stops at 100.
        Play("100 Space");
        Assert.Equal(0, PlayerMovement.Umidade);
        Play("50 LeftArrow");
        float before = PlayerMovement.Umidade;
        Play("");
        Assert.Equal(before + 2, PlayerMovement.Umidade);
        Play("40");
        before = PlayerMovement.Umidade;
        Play("");
        Assert.Equal(before + 0.5f, PlayerMovement.Umidade);
        Play("100");
        Assert.Equal(100, PlayerMovement.Umidade);
    }

    [Fact]
    public void FireStopsBurningDownWhenTheRainLeaves()
    {
        ToBiome3();
        Play("100 RightArrow");
        var log = new StringWriter();
        Console.SetError(log);
        // Restart is sent before the line's one frame. With the rain moved off by the extra 100
        // frames, the log reads 60.
        Play("Fire.Restart 10");
        Assert.Equal(60, LastLog(log));
    }

    [Fact]
    public void OnlyTheFirstChoiceFromStep120IsTaken()
    {
        Play("Space");
        Play("G");
        Play("50");
        // E about fifty frames after G is ignored. Past step 120, the first choice, Space, sets 1,
        // and the E that follows leaves it.
        Play("E");
        Assert.Equal(0, _scrGameOverButtons.PressButtom);
        Play("70");
        Play("Space");
        Play("E");
        Assert.Equal(1, _scrGameOverButtons.PressButtom);
    }

    [Fact]
    public void SkyWrapsPast54AndCountsADay()
    {
        Play("Space");
        // 2200 frames pass the wrap once, giving day 1 and an hour near -1.
        Play("2200");
        Assert.Equal(1, _scrSky.day);
        Assert.InRange(_scrSky.hour, -1.05, -0.95);
    }
}
