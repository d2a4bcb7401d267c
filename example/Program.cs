// The engine's part: builds the two scenes that the scripts load, as Unity would from the scene
// files, then passes clicks and contacts read from standard input, one line at a time.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// The scene's UI script, whose public methods the buttons call.
    /// </summary>
    public static MonoBehaviour ui;
    public static GameObject zombie;

    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        AddScenes();
        SceneManager.LoadScene("TitlePage");
        Engine.Run(0);
        string line;

        while (!quit && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            string[] words = line.Split(' ');
            MethodInfo click = ui.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);

            if (click != null)
            {
                Click(words[0]);
            }
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                Engine.Run(seconds);
            }
            else if (zombie && (line == "missile" || line == "touch" || line == "leave"))
            {
                zombie.SendMessage(line == "leave" ? "OnTriggerExit2D" : "OnTriggerEnter2D", Contact(line == "missile" ? "Missle" : "Player"));
            }
            else
            {
                Console.WriteLine("I don't know '" + line + "' here");
            }

            Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "[{0}] PanelState {1}, gGameState {2}, gMusicState {3}, gPause {4}, timeScale {5}, score {6}, health {7}, enemies {8}{9}",
                SceneManager.GetActiveScene().name, globalCS.PanelState, globalCS.gGameState, globalCS.gMusicState, globalCS.gPause, Time.timeScale,
                CS_StartLevel1.gPlayerScore, CS_StartLevel1.gPlayerCurrentHealth, CS_StartLevel1.globalEnemyCount,
                zombie ? string.Format(CultureInfo.InvariantCulture, ", zombie x {0:F2} facing {1}", zombie.transform.position.x, zombie.transform.localScale.x < 0 ? "left" : "right") : ""));
        }
    }

    /// <summary>
    /// Calls a public method of the UI script, as a Button's On Click does, then runs one frame.
    /// </summary>
    public static void Click(string method)
    {
        ui.GetType().GetMethod(method).Invoke(ui, null);
        Engine.Run(0);
    }

    /// <summary>
    /// A collider with the tag, for a contact with the zombie.
    /// </summary>
    public static Collider2D Contact(string tag)
    {
        GameObject other = new GameObject(tag);
        other.tag = tag;
        return other.AddComponent<Collider2D>();
    }

    /// <summary>
    /// Fills the scene table with TitlePage and Main1.
    /// </summary>
    public static void AddScenes()
    {
        SceneManager.scenes["TitlePage"] = () =>
        {
            new GameObject("Global").AddComponent<globalCS>();
            ui = WithSounds(new GameObject("TitleUI"), 2).AddComponent<UiControllerCS>();
            WithSounds(Animated("ResetPanel"), 2).AddComponent<CS_DialogPanelReset>();
            WithSounds(Animated("ExitPanel"), 2).AddComponent<CS_DialogPanelExit>();
        };

        SceneManager.scenes["Main1"] = () =>
        {
            ui = WithSounds(new GameObject("GameUI"), 4).AddComponent<CS_uiController>();
            Box("Floor", new Vector3(0, 0, 0), new Vector2(16, 1));
            Box("Wall", new Vector3(6, 2, 0), new Vector2(1, 3));

            zombie = Animated("Zombie");
            zombie.transform.position = new Vector3(0, 1, 0);
            zombie.AddComponent<Rigidbody2D>();
            CS_ZombieCleverScript script = WithSounds(zombie, 6).AddComponent<CS_ZombieCleverScript>();
            Set(script, "castPos", Child("CastPos", 0.6f, -0.4f));
            Set(script, "efxSp", Child("EfxSp", 0.2f, 0.3f));
            Set(script, "pefxSp", Child("PefxSp", 0, 0));
            Set(script, "fightSP", Child("FightSP", 0.4f, 0.2f));
            Set(script, "hurtEffect", new GameObject("HurtEffect"));
            Set(script, "puffEffect", new GameObject("PuffEffect"));
            Set(script, "flower", new GameObject("Flower"));
            Set(script, "fightingEfx", new GameObject("FightingEfx"));
            Set(script, "baseCastDist", 0.5f);
        };
    }

    static GameObject WithSounds(GameObject gameObject, int count)
    {
        for (int i = 0; i < count; i++)
        {
            gameObject.AddComponent<AudioSource>();
        }

        return gameObject;
    }

    static GameObject Animated(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<Animator>();
        return gameObject;
    }

    /// <summary>
    /// A solid box on the Platform layer.
    /// </summary>
    static void Box(string name, Vector3 position, Vector2 size)
    {
        GameObject box = new GameObject(name);
        box.layer = LayerMask.NameToLayer("Platform");
        box.transform.position = position;
        box.AddComponent<Collider2D>().size = size;
    }

    /// <summary>
    /// A point that follows the zombie, at x in front of it and y above its centre.
    /// </summary>
    static Transform Child(string name, float x, float y)
    {
        Transform child = new GameObject(name).transform;
        child.parent = zombie.transform;
        child.localPosition = new Vector3(x, y, 0);
        return child;
    }

    /// <summary>
    /// Sets a [SerializeField] field, as Unity's scene loading does.
    /// </summary>
    static void Set(MonoBehaviour script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);
    }
}
