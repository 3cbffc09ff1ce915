// The start: the engine's part and no more. It starts the web API stand-in, runs the Loading scene until it
// loads "Main", builds Main from the game's scripts wired as the scene would be, then reads typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;
using WellaZo;

public static class Scenes
{
    /// <summary>Seconds of one frame.</summary>
    public const float Step = 0.25f;
    /// <summary>
    /// Name of the scene most recently built through Host.BuildScene; Start polls it to learn when
    /// the Loading scripts have asked for Main.
    /// </summary>
    public static string loaded;
    static string url;

    /// <summary>Builds the Loading scene; the scripts load the next one.</summary>
    public static void Load(string apiUrl)
    {
        url = apiUrl;
        // Must be set before LoadScene, which first destroys every root object not kept by
        // DontDestroyOnLoad and then calls this; any name other than Loading builds Main.
        Host.BuildScene = name =>
        {
            loaded = name;
            if (name == "Loading")
                BuildLoading();
            else
                BuildMain();
        };
        UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
    }

    /// <summary>Runs the Loading scene into Main, then Main's first frame.</summary>
    public static void Start(string apiUrl)
    {
        Load(apiUrl);
        // Each frame runs Awake, Start, Update and due coroutines of the Loading scripts; the loop
        // ends only once a scene named Main has been built.
        while (loaded != "Main")
            Host.Frame(Step);
        // Objects built by BuildMain have run nothing yet, so this frame gives them Awake,
        // OnEnable, Start and their first Update.
        Host.Frame(Step);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        // A null parent makes a root; LoadScene destroys only roots, with their children, and an
        // inactive parent hides its children from Find, FindObjectsOfType and Show.
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The caption goes on a child Text named NAME_label, so Show prints a button's text under that
    /// name while the button is active.
    /// </summary>
    static GameObject Button(string name, string text, GameObject parent = null, bool active = true)
    {
        var button = Make(name, parent, active);
        button.AddComponent<Button>();
        Label(name + "_label", button, text);
        return button;
    }

    static EnDis Panels(GameObject g, GameObject[] enable, GameObject[] disable)
    {
        var e = g.AddComponent<EnDis>();
        e.enable = enable;
        e.disable = disable;
        return e;
    }

    static void BuildLoading()
    {
        var bar = Add<Image>("bar");
        bar.fillAmount = 0;
        Add<NextScene>("Loading").bar = bar;
    }

    static void BuildMain()
    {
        var ui = Make("Canvas");

        // Created inactive, so its labels stay out of Show and GameObject.Find until a script
        // activates it.
        var board = Make("Board", ui, false);
        var liders = Add<LiderBoard>("LiderBoard", ui);
        liders.url = url;
        liders.number_player = Enumerable.Range(1, 10).Select(i => Label("player" + i, board)).ToArray();
        liders.numbers_levels = Enumerable.Range(1, 10).Select(i => Label("points" + i, board)).ToArray();
        liders.n_self = Label("my_name", board);
        liders.s_self = Label("my_score", board);
        liders.liderboard = board;
        liders.btn_liderboard = Button("BtnLiderBoard", "Leaderboard", ui);
        var signUp = Make("SignUp", ui, false);
        // LiderBoard's EnDis lists SignUp to enable; those of Registration and Avtorisation below
        // list it to disable.
        Panels(liders.gameObject, new[] { signUp }, new GameObject[0]);

        // Registration and Avtorisation sit under the inactive SignUp, so Host.Frame runs none of
        // their methods and commands cannot Find their fields until SignUp is active.
        var registration = Add<Registration>("Registration", signUp);
        registration.url = url;
        registration.liders = liders;
        registration.username = Add<InputField>("reg_name", signUp);
        registration.password = Add<InputField>("reg_password", signUp);
        registration.text_error = Label("reg_error", signUp);
        Panels(registration.gameObject, new GameObject[0], new[] { signUp });

        var avtorisation = Add<Avtorisation>("Avtorisation", signUp);
        avtorisation.url = url;
        avtorisation.liders = liders;
        avtorisation.username = Add<InputField>("login_name", signUp);
        avtorisation.password = Add<InputField>("login_password", signUp);
        avtorisation.text_error = Label("login_error", signUp);
        Panels(avtorisation.gameObject, new GameObject[0], new[] { signUp });

        Add<ScoreManager>("ScoreManager");
        Add<SetScore>("SetScore").url = url;

        var coins = Add<CoinsManager>("Coins", ui);
        // Two Instagram objects with key_sec 60 and 120; each takes its object name as
        // PlayerPrefsKey, so the two keys differ.
        coins.Leaders = new[] { Instagram("Instagram1", "sample_account1", 60), Instagram("Instagram2", "sample_account2", 120) };
        coins.um2 = Button("BtnX2", "x2", ui);
        coins.um3 = Button("BtnX3", "x3", ui);
        coins.coins_text = Label("coins", ui);
        coins.need2 = Label("price_x2", ui);
        coins.need3 = Label("price_x3", ui);
        // The same prices, 1000 and 5000, that WebApi gives a new player as x2 and x3.
        coins.needum2 = 1000;
        coins.needum3 = 5000;

        var reboot = Add<Reboot>("Reboot", ui);
        reboot.url = url;
        reboot.reboot = Make("RebootPanel", ui, false);
        reboot.cod = Add<InputField>("code", reboot.reboot);
        reboot.error_text = Label("code_error", reboot.reboot);

        var sponsors = Add<Sponsors>("Sponsors", ui);
        sponsors.url = url;
        // Starts inactive, so tap BtnSponsor finds no object until a script activates it.
        sponsors.sponsor = Button("BtnSponsor", "Sponsor", ui, false);

        Add<Purchaser>("Purchaser");
        var ads = Make("Ads");
        ads.AddComponent<AdsBanner>();
        ads.AddComponent<AdsInterstishial>();
        ads.AddComponent<AdsReward>();

        var gameOver = Add<MyScriptsUpdate>("GameOver");
        gameOver.gameoverUI = Make("GameOverPanel", ui, false);
        Label("gameover_text", gameOver.gameoverUI, "Game over");

        var player = Make("Player");
        // Tagged Player and given a Collider2D, so touch can pass its collider to a script's
        // OnTriggerEnter2D.
        player.tag = "Player";
        player.AddComponent<Collider2D>();
        Add<CameraFollow>("Camera").target = player;
        Add<Bounce>("Spring").anime = Add<Animator>("SpringSprite");
        var terrain = Add<SpriteRenderer>("Terrain");
        terrain.sprite = new Sprite { name = "terrain" };
        terrain.gameObject.AddComponent<TheTerrian>().sprite2 = new Sprite { name = "terrain2" };

        var spawner = Add<SpawnCubes>("Spawner");
        // The template sits at y -100, outside myWaves; the list's last wave is at y 5, so with
        // distance 5 the first InstantiateNewWave places a clone at y 10, the next at 15.
        spawner.wave = Wave("Wave", -100);
        spawner.distance = 5;
        spawner.myWaves = new List<GameObject> { Wave("Wave1", 0), Wave("Wave2", 5) };
        Add<DestroyedOnImpact>("Destroyer").spawner = spawner;

        Add<CharacterManager>("CharacterManager");
        Add<PremiumFeaturesManager>("PremiumFeaturesManager");
        var character = Add<SpriteRenderer>("Character");
        character.gameObject.AddComponent<SelectCharacter>().sprites = new List<Sprite> { new Sprite { name = "hero1" }, new Sprite { name = "hero2" }, new Sprite { name = "hero3" } };

        Add<WManager>("WManager");
        var settings = Make("Settings");
        settings.AddComponent<AchievementUnlocker>();
        settings.AddComponent<ScoreReporter>();
        settings.AddComponent<ScreenshotSharer>();
        settings.AddComponent<InAppPurchaser>();
        settings.AddComponent<AdDisplayer>();
        settings.AddComponent<AndroidBackButtonHandler>();
    }

    static Instagram Instagram(string name, string account, int seconds)
    {
        var instagram = Add<Instagram>(name);
        instagram.bar = Add<Image>(name + "_bar", instagram.gameObject);
        instagram.key_sec = seconds;
        instagram.PlayerPrefsKey = name;
        instagram.niknaime = Label(name + "_account", instagram.gameObject, account);
        instagram.part100 = Make(name + "_particle", instagram.gameObject, false);
        Label(name + "_plus", instagram.part100, "+100");
        instagram.coldIm = Make(name + "_cold", instagram.gameObject, false);
        return instagram;
    }

    static GameObject Wave(string name, float y)
    {
        var wave = Make(name);
        wave.tag = "wave";
        wave.transform.position = new Vector3(0, y, 0);
        wave.AddComponent<Collider2D>();
        return wave;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        using var api = new WebApi(args.Length > 0 ? args[0] : "https://example.org/raffle");
        Scenes.Start(api.Url);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // At most three parts, so the TEXT of type keeps its spaces: type reg_name two words
            // gives type, reg_name and two words.
            var words = line.Trim().Split(' ', 3);
            // Looked up for every command; for wait and key the second word is a number, and the
            // result goes unused.
            var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
            // wait 0.6 runs frames of 0.25, 0.25 and about 0.1 seconds, so the host's clock
            // advances by the whole 0.6.
            if (words[0] == "wait")
                for (float left = float.Parse(words[1], CultureInfo.InvariantCulture); left > 0; left -= Scenes.Step)
                    Host.Frame(Math.Min(left, Scenes.Step));
            else if (words[0] == "key")
                Host.Frame(Scenes.Step, Enum.Parse<KeyCode>("Alpha" + words[1]));
            else if (target == null || (words.Length < 3 && words[0] != "type"))
            {
                // Reached for an unknown or inactive object, or a tap or touch without its third
                // word; no frame runs.
                Console.WriteLine("commands: type OBJECT TEXT | tap OBJECT METHOD | touch OBJECT OTHER | key 1 | wait SECONDS (OBJECT: an active object)");
                continue;
            }
            else if (words[0] == "type")
                target.GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
            else if (words[0] == "tap")
                target.SendMessage(words[2]);
            else if (words[0] == "touch")
                target.SendMessage("OnTriggerEnter2D", GameObject.Find(words[2]).GetComponent<Collider2D>());
            // A zero-second frame: newly activated scripts get Awake and Start and each enabled
            // script sees the change in Update, while the clock stays put.
            Host.Frame(0);
            Show();
        }
    }

    /// <summary>
    /// Only objects active in the hierarchy are listed, so hidden panels never appear; red, grey
    /// and yellow text is marked.
    /// </summary>
    static void Show()
    {
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine(text.gameObject.name + ": " + text.text + (text.color == Color.red ? " (red)" : text.color == Color.grey ? " (grey)" : text.color == Color.yellow ? " (yellow)" : ""));
        foreach (var sprite in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>())
            Console.WriteLine(sprite.gameObject.name + ": sprite " + sprite.sprite?.name);
    }
}
