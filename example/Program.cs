// Plays the Unity engine's part for the game, and no more: builds the three scenes in code in place
// of the scene files, hands the loop the physics contacts, and plays typed keys a line at a time.
// A line is an optional count N and KeyCode names held for N frames; `Object.Message` is sent first.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// LoadPendingScene clears Engine.objects and then calls the builder under the pending name, so
    /// loading a name missing here throws KeyNotFoundException at the end of that frame.
    /// </summary>
    public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>
    {
        ["Tittle"] = () => new GameObject("Title").AddComponent<pressSpace>(),
        ["HowToPlay"] = BuildHowToPlay,
        ["Planet"] = BuildPlanet,
    };

    /// <summary>
    /// Equals Biome3's StartAngle, 90 + 40 × 2, so the fire is in the rain whenever biome 3 is
    /// under the cloud.
    /// </summary>
    const float FireAngle = 170; // on biome 3
    /// <summary>
    /// The state last sent to the fire, so Contacts sends enter or exit once per change instead of
    /// on every physics step.
    /// </summary>
    static bool fireUnderRain;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Play(line);
            Print();
        }
    }

    /// <summary>
    /// Loads at once instead of at a frame's end. The tests call it as a reset: it clears every
    /// object and rebuilds the title.
    /// </summary>
    public static void Start()
    {
        SceneManager.builders = Scenes;
        SceneManager.LoadScene("Tittle");
        SceneManager.LoadPendingScene();
    }

    public static void Play(string line)
    {
        string[] tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only the first token can be a count. "100 RightArrow" holds the arrow for 100 frames,
        // "Space" holds Space for one, and "0" sends the line's messages but runs no frame.
        bool counted = tokens.Length > 0 && int.TryParse(tokens[0], out _);
        int frames = counted ? int.Parse(tokens[0]) : 1;
        var keys = new List<KeyCode>();
        foreach (string token in tokens.Skip(counted ? 1 : 0))
        {
            // Splits at the first dot only, so "Fire.ComeBack" sends ComeBack, with a null value,
            // to the first object named Fire.
            string[] message = token.Split('.', 2);
            GameObject target = GameObject.Find(message[0]);
            // A number after the first token falls through to the key branch. Enum.TryParse
            // accepts "10" as KeyCode 10, and IsDefined rejects it, so it is reported as an
            // unknown key; the frames still run.
            if (message.Length == 2 && target != null)
                target.SendMessage(message[1]);
            else if (message.Length == 2)
                Console.WriteLine("unknown object " + message[0]);
            else if (Enum.TryParse(token, out KeyCode key) && Enum.IsDefined(key))
                keys.Add(key);
            else
                Console.WriteLine("unknown key " + token);
        }
        // Input.Hold moves the last set to heldBefore, so GetKeyDown is true only in a line's
        // first frame. Keys are let go after each line, so the same key on the next line is
        // pressed anew.
        for (int i = 0; i < frames; i++)
        {
            Input.Hold(keys);
            Engine.Frame(Contacts);
        }
        // The keys are let go at the end of the line.
        Input.Hold(Array.Empty<KeyCode>());
    }

    static void Print()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in Engine.objects)
        {
            string line = $"  {o.name}: position ({F(o.transform.position.x)}, {F(o.transform.position.y)}) scale.x {F(o.transform.localScale.x)}";
            // Alpha is shown on the 0 to 255 scale, rounded, so 0.5 prints 128.
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
                line += $" sprite {sprite.sprite?.name} alpha {Math.Round(sprite.color.a * 255)}";
            if (o.GetComponent<_scrBiome>() is _scrBiome biome)
                line += " humidity " + F(biome.Umidade);
            if (o.GetComponent<AudioSource>() is AudioSource audio)
                line += $" volume {F(audio.volume)} playing {audio.isPlaying}";
            if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                line += $" rotation {F(body.rotation)} angularVelocity {F(body.angularVelocity)}";
            if (o.GetComponent<ParticleSystem>() is ParticleSystem particles)
                line += " particles playing " + particles.isPlaying;
            if (o.GetComponent<Animator>() is Animator animator)
                line += " rain " + F(animator.GetFloat("rain"));
            Console.WriteLine(line);
        }
        Console.WriteLine($"  statics: Umidade {F(PlayerMovement.Umidade)} BiomaMusic {_scrMusic.BiomaMusic} hour {F(_scrSky.hour)} day {F(_scrSky.day)}"
            + $" gameOver {F(_scrGameOver.gameOver)} PressButtom {_scrGameOverButtons.PressButtom}");
    }

    /// <summary>
    /// Gives at most three decimals, drops trailing zeros and uses a dot in any culture: 0.5f gives
    /// "0.5" and 2f gives "2".
    /// </summary>
    static string F(float value) => value.ToString("0.###", CultureInfo.InvariantCulture);

    // The physics engine's part: the cloud, its rain and the biome bar sit at the top of the
    // planet (90 degrees); a biome or the fire is under them within 20 degrees of it.
    static void Contacts()
    {
        GameObject planet = GameObject.Find("Planet");
        if (planet == null)
            return;
        float rotation = planet.GetComponent<Rigidbody2D>().rotation;
        // Biomes sit 40 degrees apart round the whole circle, so one is always within 20 of the
        // top, or two exactly halfway, as at rotation -20 for biomes 1 and 2. On every physics
        // step, each such biome gets a stay contact from the cloud, and the bar gets one from that
        // biome.
        foreach (_scrBiome biome in Engine.objects.Select(o => o.GetComponent<_scrBiome>()).Where(b => b != null && Under(b.StartAngle, rotation)))
        {
            biome.gameObject.SendMessage("OnTriggerStay2D", GameObject.Find("Cloud").GetComponent<Collider2D>());
            GameObject.Find("BiomeHumidity").SendMessage("OnTriggerStay2D", biome.GetComponent<Collider2D>());
        }
        if (Under(FireAngle, rotation) != fireUnderRain)
        {
            fireUnderRain = !fireUnderRain;
            GameObject.Find("Fire").SendMessage(fireUnderRain ? "OnTriggerEnter2D" : "OnTriggerExit2D", GameObject.Find("Rain").GetComponent<Collider2D>());
        }
    }

    /// <summary>
    /// C#'s % keeps the sign of the left side, so 540 is added to bring angle + rotation - 90 into
    /// -180 to 180. For biome 3 at rotation -100: 170 - 100 - 90 = -20, (-20 + 540) % 360 = 160,
    /// and 160 - 180 = -20, so it counts as under.
    /// </summary>
    static bool Under(float angle, float rotation) => Math.Abs(((angle + rotation - 90) % 360 + 540) % 360 - 180) <= 20;

    static void BuildHowToPlay()
    {
        _scrHowToPlay howToPlay = Screen("HowToPlay").AddComponent<_scrHowToPlay>();
        howToPlay.how1 = new Sprite("how1");
        howToPlay.how2 = new Sprite("how2");
        howToPlay.how3 = new Sprite("how3");
    }

    static void BuildPlanet()
    {
        // A new Fire starts out of the rain, since Under(170, 0) gives 80, past 20. The flag must
        // match this, or the first crossing would send OnTriggerExit2D instead of
        // OnTriggerEnter2D.
        fireUnderRain = false;
        Rigidbody2D planet = new GameObject("Planet").AddComponent<Rigidbody2D>();
        for (int i = 1; i <= 9; i++)
        {
            GameObject biome = Screen("Biome" + i);
            biome.tag = "_tagBiome";
            biome.AddComponent<Collider2D>();
            _scrBiome script = biome.AddComponent<_scrBiome>();
            script.Biome = i;
            // Biome 1 is under the cloud at rotation 0, and biome 9's 410 is the same place as 50,
            // which closes the circle.
            script.StartAngle = 90 + 40 * (i - 1);
            for (int sprite = 1; sprite <= 9; sprite++)
                Set(script, "Biome" + sprite, new Sprite("Biome" + sprite));
        }

        GameObject cloud = new GameObject("Cloud") { tag = "_tagCloud" };
        cloud.transform.position = new Vector2(0, 6);
        cloud.AddComponent<Collider2D>();
        PlayerMovement movement = cloud.AddComponent<PlayerMovement>();
        Set(movement, "planetRb", planet);
        Set(movement, "rb", cloud.AddComponent<Rigidbody2D>());
        Set(movement, "accelerationRotation", 2f);
        Set(movement, "maxRotationSpeed", 20f);
        cloud.AddComponent<_scrCloud>();
        cloud.AddComponent<PlayerPlanetMovement>();
        new GameObject("CloudHumidity").AddComponent<_scrCloudUmidade>();
        GameObject biomeBar = new GameObject("BiomeHumidity");
        biomeBar.AddComponent<Collider2D>();
        biomeBar.AddComponent<_scrBiomeUmidade>();

        GameObject rain = new GameObject("Rain");
        rain.AddComponent<Collider2D>();
        rain.AddComponent<Animator>();
        rain.AddComponent<_scrRain>();
        GameObject fire = new GameObject("Fire");
        fire.AddComponent<ParticleSystem>().Play(); // Play On Awake, as the editor sets it
        fire.AddComponent<Collider2D>();
        fire.AddComponent<FireBehaviour>();
        new GameObject("Flame").AddComponent<_scrFire>();
        new GameObject("RisingFlame").AddComponent<_scrFiree>();

        for (int track = 2; track <= 4; track++)
        {
            GameObject music = new GameObject("Music" + track);
            _scrMusic script = music.AddComponent<_scrMusic>();
            Set(script, "musica", music.AddComponent<AudioSource>());
            Set(script, "Bioma", track);
        }

        Set(new GameObject("Sky").AddComponent<_scrSky>(), "container", new GameObject("SkyContainer").transform);
        Screen("GameOver").AddComponent<_scrGameOver>();
        Screen("GameOverFade").AddComponent<_scrGameOverFade>();
        Screen("GameOverButtons").AddComponent<_scrGameOverButtons>();
        Screen("Transition").AddComponent<_scrTransition>();
    }

    // An object that shows a sprite.
    static GameObject Screen(string name)
    {
        GameObject screen = new GameObject(name);
        screen.AddComponent<SpriteRenderer>();
        return screen;
    }

    // Fills a [SerializeField] field as the editor would.
    static void Set(object target, string field, object value)
    {
        // Looks only at instance fields, public or private, of the target's own type, so a private
        // field of a base class is not found. A wrong name leaves GetField null, and the call
        // throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
