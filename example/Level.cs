/*
 * Builds one playable level in code and wires the game's scripts to it by setting their fields
 * through reflection. It then stands in for the physics engine by sending collision and trigger
 * messages from the cat. Build first clears the engine, so each call starts from an empty scene
 * and empty saved data. No script's Awake or Start runs until the host's first Engine frame, and
 * by then every field is set. Land and Touch act on the objects that Build stored in the instance
 * fields, and ToString reports the state after each step.
 */
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of one level: the objects its scene holds, wired as the Inspector would, and the
/// contacts that the physics engine would deliver.
/// </summary>
public class Level
{
    public GameObject cat, tapScreen, star, deathZone, camera, background, hud;
    public GameObject wonPanel, losePanel, loseAdsPanel, gamePanel, pausePanel, ratePanel, noInternet;
    public GameObject[] shapes, starLights;
    public GameManager manager;
    public Slider progress;
    public Text score, best, message;

    /// <summary>Adds a component and sets its fields, private ones too, as the Inspector does.</summary>
    public static T Add<T>(GameObject target, params (string field, object value)[] fields) where T : Component, new()
    {
        T component = target.AddComponent<T>();
        // Each name must be an instance field of T, public or private. For any other name,
        // GetField gives null and SetValue throws.
        foreach (var (field, value) in fields)
            typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        return component;
    }

    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        // parent?.transform passes null for a root object. A child of an inactive parent counts as
        // inactive too.
        made.transform.SetParent(parent?.transform);
        made.SetActive(active);
        return made;
    }

    public static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    /// <summary>The sound player that every scene holds, its clips named as the effects.</summary>
    public static SoundPlayer Sound()
    {
        var player = Make("SoundPlayer");
        Add<AudioSource>(player, ("clip", new AudioClip { name = "music" }));
        // Each effect clip has the name of its field, so the stub's sound log prints the effect's
        // name.
        return Add<SoundPlayer>(player, new[] { "jump", "button", "figure", "star", "death", "win" }
            .Select(clip => (clip, (object)new AudioClip { name = clip })).ToArray());
    }

    public static Level Build(string sceneName = "lv1")
    {
        // Destroys any earlier scene, empties PlayerPrefs and resets time and network, so Build
        // can be called again for a fresh run.
        Engine.Clear(sceneName);
        // Makes a rewarded video load, and makes showing it pay out the reward.
        RewardBasedVideoAd.Instance.available = RewardBasedVideoAd.Instance.watchedToEnd = true;
        var level = new Level();
        Make("StartPosition").transform.position = new Vector3(0, 10);

        var essentials = Make("Level Esentials");
        GameObject hud = level.hud = Make("HUD Game", essentials);
        level.tapScreen = Make("Tap Screen", hud);
        level.pausePanel = Make("PausePanel", hud, false);
        level.ratePanel = Make("RatePanel", hud, false);
        Make("LoadingPanel", hud, false);
        level.noInternet = Make("NoInternetConnection", hud, false);
        level.message = Label("Message", Make("Box", level.noInternet));
        level.gamePanel = Make("GamePanel", hud);
        level.progress = Make("Progress", level.gamePanel).AddComponent<Slider>();
        level.wonPanel = Make("WonPanel", hud, false);
        level.losePanel = Make("LosePanel", hud, false);
        level.loseAdsPanel = Make("LoseAdsPanel", hud, false);
        level.starLights = new GameObject[3];
        var starBar = Make("StarBar", level.wonPanel);
        // Six StarDisplay fields, a light then a dark for each star. For example, i = 1 fills slot
        // 2 with star2Light and slot 3 with star2Dark. The lights start inactive and the darks
        // active.
        var starFields = new (string, object)[6];
        for (int i = 0; i < 3; i++)
        {
            starFields[2 * i] = ($"star{i + 1}Light", level.starLights[i] = Make($"Star {i + 1} Light", starBar, false));
            starFields[2 * i + 1] = ($"star{i + 1}Dark", Make($"Star {i + 1} Dark", starBar));
        }

        level.cat = Make("Cat");
        level.cat.tag = "Player";
        // The Rigidbody2D lets each Engine frame pull the cat down by gravity. The Collider2D is
        // the argument that Touch passes to triggers.
        level.cat.AddComponent<Rigidbody2D>();
        level.cat.AddComponent<Collider2D>();
        var body = Make("Body", level.cat);
        body.AddComponent<Animator>();
        Add<Cat>(level.cat, ("jumpForce", 1500f), ("sideForce", 400f),
            ("mySprite", body.AddComponent<SpriteRenderer>()),
            ("tail", Make("Tail", level.cat).AddComponent<TrailRenderer>()),
            ("jumpParticles", Make("Jump Particles", level.cat).AddComponent<ParticleSystem>()));

        var colours = new[] { new Color(1, 0.3f, 0.3f), new Color(0.3f, 1, 0.3f), new Color(0.3f, 0.5f, 1) };
        level.shapes = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var shape = level.shapes[i] = Make($"Shape {i + 1}");
            shape.tag = "Figure";
            // The shapes sit at (0, 0), (6, 4) and (12, 8).
            shape.transform.position = new Vector3(6 * i, 4 * i);
            shape.AddComponent<Collider2D>();
            shape.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "dark" };
            Add<Figure>(shape, ("activeSprite", new Sprite { name = "lit" }), ("figureColor", colours[i]),
                ("particles", Make("Sparks", shape, false)));
        }

        level.star = Make("Star");
        level.star.transform.position = new Vector3(3, 6);
        Add<Collider2D>(level.star, ("isTrigger", true));
        Add<Star>(level.star, ("explosion", Make("Explosion")));
        level.star.AddComponent<StarRotation>();

        level.deathZone = Make("DeathZone");
        level.deathZone.transform.position = new Vector3(0, -30);
        Add<Collider2D>(level.deathZone, ("isTrigger", true));
        level.deathZone.AddComponent<DeathZone>();

        var managerObject = Make("GameManager");
        // GameData is added before GameManager, so its Awake, Start and Update are each called
        // before GameManager's.
        managerObject.AddComponent<GameData>();
        // nextLevel drops the first two characters and adds one, so "lv1" gives "lv2" and "lv10"
        // gives "lv11". If the rest is not an integer, int.Parse throws. Level keeps the won
        // panel's labels but not the lose panel's.
        level.manager = Add<GameManager>(managerObject, ("wonPanel", level.wonPanel), ("losePanel", level.losePanel),
            ("loseAdsPanel", level.loseAdsPanel), ("gamePanel", level.gamePanel), ("progress", level.progress),
            ("scoreText1", level.score = Label("Score", level.wonPanel)), ("bestScoreText1", level.best = Label("Best", level.wonPanel)),
            ("scoreText2", Label("Score", level.losePanel)), ("bestScoreText2", Label("Best", level.losePanel)),
            ("starBar", Add<StarDisplay>(starBar, starFields)), ("thisLevel", sceneName), ("nextLevel", "lv" + (int.Parse(sceneName.Substring(2)) + 1)));

        Sound();
        var ads = Make("Ads");
        ads.AddComponent<RewardVideoAd>();
        ads.AddComponent<UnityAd>();

        level.camera = Make("Main Camera");
        level.camera.tag = "MainCamera";
        Add<Camera>(level.camera, ("orthographicSize", 16f));
        level.camera.transform.position = new Vector3(0, 10, -10);
        level.background = Make("Background", level.camera);
        Add<CameraFollow>(level.camera, ("target", level.cat.transform), ("offset", new Vector3(0, 0, -10)));
        Add<CameraResize>(level.camera, ("bg", level.background.transform));
        return level;
    }

    /// <summary>The cat comes down on top of the shape: both get OnCollisionEnter2D.</summary>
    public void Land(GameObject shape)
    {
        // The cat goes one unit above the shape's centre, so shape 2 at (6, 4) puts it at (6, 5).
        // Its velocity is left as it was.
        cat.transform.position = shape.transform.position + new Vector3(0, 1);
        // The cat's message carries the shape and an upward normal, and the shape's carries the
        // cat and a downward one.
        cat.SendMessage("OnCollisionEnter2D", new Collision2D(shape, new Vector2(0, 1)));
        shape.SendMessage("OnCollisionEnter2D", new Collision2D(cat, new Vector2(0, -1)));
    }

    /// <summary>The cat enters a trigger: the trigger's scripts get OnTriggerEnter2D.</summary>
    public void Touch(GameObject trigger) => trigger.SendMessage("OnTriggerEnter2D", cat.GetComponent<Collider2D>());

    public override string ToString()
    {
        // Only panels active in the hierarchy are listed. P0 shows normalizedValue as a whole
        // percent.
        var shown = new[] { tapScreen, gamePanel, wonPanel, losePanel, loseAdsPanel, pausePanel, ratePanel, noInternet }
            .Where(panel => panel.activeInHierarchy).Select(panel => panel.name);
        return $"  score {manager.score}, progress {progress.normalizedValue:P0}, stars {manager.stars}, " +
            $"cat at {cat.transform.position}; showing: {string.Join(", ", shown)}";
    }
}
