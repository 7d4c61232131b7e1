// Plays the Unity engine's part: creates each scene's objects with the fields the scene would set,
// then runs frames as Unity does, Start once for each new script, then Update and OnGUI.
// Steps: "X,Y" is a frame with the left button going down at that screen pixel, N is N frames with
// no input, any other word presses the running scene's UI button bound to that public method.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main starts from the scene named by its first argument, or from MainMenu, and passes each
/// further argument to Step until a script quits. It then prints every Text label, each
/// ResourceManager's stock and HealthManager.Instance's health. Load and Frame both end in Settle,
/// which notices a changed active scene name and runs that scene's builder from the scenes table,
/// so a scene that a script loads is populated before the next step. Within a frame, new scripts
/// get Start, then any named button is called, then Update runs with the click flag raised, then
/// OnGUI, and then the flag is lowered.
/// </summary>
public static class Example
{
    /// <summary>
    /// Maps each scene name to the method that creates its objects; About, Credits and GameOver
    /// share one builder. Settle indexes this table directly, so a script that loads any other name
    /// throws KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        { "MainMenu", MainMenu }, { "About", ReturnToMenu }, { "Credits", ReturnToMenu }, { "GameOver", ReturnToMenu },
        { "GoodLuck", GoodLuck }, { "Game", Game }, { "Win", Win }, { "Lose", Lose },
    };
    /// <summary>
    /// HashSet.Add returns false for a script already here, which is how Frame picks out only new
    /// ones. Nothing removes entries, so an object kept across a scene load gets Start only once.
    /// </summary>
    static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    /// <summary>
    /// The scene last built by Settle; null makes the next Settle build the running scene.
    /// </summary>
    static string loaded;
    /// <summary>
    /// Set through the quitting handler below; it stops Main's steps and any frame count in
    /// progress, and Load clears it.
    /// </summary>
    static bool quit;

    static Example()
    {
        Application.quitting += () =>
        {
            Console.WriteLine("Application.Quit");
            quit = true;
        };
    }

    public static void Main(string[] args)
    {
        // A first argument that names no scene is taken as a step instead, so "400,370" alone
        // starts at MainMenu and clicks there.
        bool named = args.Length > 0 && scenes.ContainsKey(args[0]);
        Load(named ? args[0] : "MainMenu");
        foreach (string step in args.Skip(named ? 1 : 0).TakeWhile(step => !quit))
        {
            Step(step);
        }
        foreach (Text label in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine(label.name + ": " + label.text);
        }
        foreach (ResourceManager manager in UnityEngine.Object.FindObjectsOfType<ResourceManager>())
        {
            Console.WriteLine("resources: " + string.Join(", ", manager.resources.Select(r => r.Key + " " + r.Value)));
        }
        Console.WriteLine("health: " + HealthManager.Instance.health);
    }

    public static void Load(string scene)
    {
        quit = false;
        SceneManager.LoadScene(scene);
        // Cleared after LoadScene so that Settle rebuilds even when the same scene is loaded
        // again, as the tests do with Game.
        loaded = null;
        Settle();
    }

    public static void Step(string step)
    {
        // Exactly two parts make a click: "340,300" puts the mouse at x 340, y 300 from the bottom
        // left for one frame. "1,2,3" has three parts and is no number, so it ends up as a button
        // name.
        string[] pixel = step.Split(',');
        int frames;
        if (pixel.Length == 2)
        {
            Input.mousePosition = new Vector3(float.Parse(pixel[0]), float.Parse(pixel[1]), 0);
            Frame(null, true);
        }
        else if (int.TryParse(step, out frames))
        {
            // A count of 0 or less runs no frame.
            for (int i = 0; i < frames && !quit; i++)
            {
                Frame(null, false);
            }
        }
        else
        {
            Frame(step, false);
        }
    }

    static void Frame(string button, bool click)
    {
        // The list is taken once, so objects created during this frame wait for the next one to
        // get Start and Update. Scripts removed by a LoadScene in this frame still get the rest of
        // its calls.
        MonoBehaviour[] scripts = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts.Where(started.Add))
        {
            Send(script, "Start");
        }
        if (button != null)
        {
            // Only public methods declared by the script's own class count, so inherited ones such
            // as StartCoroutine are never taken for buttons; the first matching script in scene
            // order wins.
            MonoBehaviour owner = scripts.FirstOrDefault(s => s.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
            if (owner == null)
            {
                Console.WriteLine("No script in " + loaded + " has " + button);
            }
            else
            {
                Send(owner, button);
            }
        }
        // Raised for just Update and OnGUI, where GetMouseButtonDown and GUI.Button read it.
        Input.leftButtonDown = click;
        foreach (MonoBehaviour script in scripts)
        {
            Send(script, "Update");
        }
        foreach (MonoBehaviour script in scripts)
        {
            Send(script, "OnGUI");
        }
        Input.leftButtonDown = false;
        // Builds any scene a script loaded during this frame before the next step runs.
        Settle();
    }

    // Calls the script's message method, if it has one; an exception is logged and the run goes on.
    static void Send(MonoBehaviour script, string message)
    {
        // Unlike the button lookup, private methods match too, as Unity calls a private Start or
        // Update.
        MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        try
        {
            if (method != null)
            {
                method.Invoke(script, null);
            }
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
    }

    // Creates the objects of a scene that a script has just loaded.
    static void Settle()
    {
        string scene = SceneManager.GetActiveScene().name;
        if (scene != loaded)
        {
            loaded = scene;
            Console.WriteLine("Scene " + scene);
            scenes[scene]();
        }
    }

    static void MainMenu()
    {
        Navigate navigate = new GameObject("Menu").AddComponent<Navigate>();
        navigate.NavSkin = new GUISkin();
        navigate.screenHeightRatio = 10;
        navigate.buttonOffset = 10;
    }

    static void ReturnToMenu()
    {
        new GameObject("Back").AddComponent<ReturnToMain>().DefaultGUISkin = new GUISkin();
    }

    static void GoodLuck()
    {
        GameObject player = new GameObject("Player");
        PlayerMoveUp moveUp = player.AddComponent<PlayerMoveUp>();
        moveUp.moveSpeed = 2;
        moveUp.maxHeight = 1;
        moveUp.anim = player.AddComponent<Animator>();
        player.AddComponent<WalkRight>();
    }

    static void Game()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        // The camera sits ten units in front of the z 0 plane, so rays from ScreenPointToRay start
        // at z -10 and run along +z toward the map.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();

        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(-3, 0, 0);
        player.AddComponent<Animator>();
        player.AddComponent<MoveToMouse>();
        player.AddComponent<PlayerManager>();

        GameObject map = new GameObject("Map");
        map.tag = "Map";
        map.transform.position = new Vector3(-1.6f, -0.6f, 0);
        MapGenerator mapGenerator = map.AddComponent<MapGenerator>();
        mapGenerator.tileSprite = Prefab("Tile");
        // Instantiate copies components, so each tile cloned from this prefab carries its own box
        // collider for Physics.Raycast.
        mapGenerator.tileSprite.AddComponent<BoxCollider>();
        mapGenerator.lumberSprite = Prefab("Lumber");
        mapGenerator.boarSprite = Prefab("Boar");
        mapGenerator.harvestTime = 2;
        map.AddComponent<ResourceManager>();

        foreach (string label in new[] { "woodCount", "metalCount", "foodCount" })
        {
            GameObject text = new GameObject(label);
            text.AddComponent<Text>();
            text.AddComponent<ScoreManager>();
        }
        new GameObject("GameManager").AddComponent<GameManager>();
    }

    // A prefab is an asset rather than a part of the scene, so it waits behind the camera.
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        // A ray starting at z -10 along +z meets this box's z slab between -90.5 and -89.5. Enter
        // stays 0 while exit becomes -89.5, so Raycast never hits the prefab.
        prefab.transform.position = new Vector3(0, 0, -100);
        return prefab;
    }

    static void Win()
    {
        GameObject raft = new GameObject("Raft");
        raft.AddComponent<MoveRaft>().moveSpeed = 1;
        raft.AddComponent<WinScenario>();
    }

    static void Lose()
    {
        SinkRaft sinkRaft = new GameObject("Raft").AddComponent<SinkRaft>();
        sinkRaft.moveSpeed = 1;
        sinkRaft.sinkSpeed = 0.2f;
    }
}
