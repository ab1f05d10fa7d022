// The example plays the engine's and the phone's part: it lays out the game's scenes as plain
// boxes, runs frames of a tenth of a second and passes the commands typed on standard input.
using UnityEngine;

Phone.Start();
Phone.Print();
for (string line; (line = Console.ReadLine()) != null;)
{
    Phone.Run(line);
    Phone.Print();
}

public static class Phone
{
    public static string scene;

    public static void Start()
    {
        PlayerLoop.layout = Layout;
        // LoadLevel only marks the level pending, so this first frame calls Layout and then runs
        // each new behaviour's Start and one Update.
        Application.LoadLevel("ManuScene");
        PlayerLoop.Frame(0.1f);
    }

    public static void Run(string command)
    {
        var words = command.Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        if (words[0] == "tap")
        {
            // A hidden object is found too, so tapping a bird already shot presses on empty sky.
            var g = PlayerLoop.objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == arg);
            // Shown objects sort ahead of hidden ones, and OrderBy otherwise keeps creation order.
            // So of two objects with one name, such as restart on the pause and failed panels, the
            // shown one is pressed. Null comes only when no object has the name at all.
            if (g == null)
            {
                Console.WriteLine($"no object named {arg} in {scene}");
                return;
            }
            // A tap takes two frames: down-handlers and GunHanddle's shot run in the first,
            // up-handlers in the second.
            Press(g, true);
            Press(g, false);
        }
        else if (command == "back")
        {
            Input.escape = true;
            PlayerLoop.Frame(0.1f);
        }
        else if (words[0] == "wait" && float.TryParse(arg, out var seconds))
        {
            // Ten frames a second, rounding a fraction up: wait 1.5 gives 15 frames, wait 0.05
            // gives one, and wait 0 gives none.
            for (int i = 0; i < seconds * 10; i++)
                PlayerLoop.Frame(0.1f);
        }
        else
            Console.WriteLine("unknown command: " + command);
        // A level asked for is laid out before the next command.
        if (PlayerLoop.pending != null)
            PlayerLoop.Frame(0.1f);
    }

    public static void Press(GameObject g, bool down)
    {
        // Only x and y count, so the ray hits whatever shown, enabled box covers that point. That
        // need not be g itself, and it is nothing if g is hidden or its collider is off.
        Input.mousePosition = g.transform.position;
        Input.mouseDown = down;
        Input.mouseUp = !down;
        PlayerLoop.Frame(0.1f);
    }

    public static void Print()
    {
        Console.WriteLine(scene);
        foreach (var g in PlayerLoop.objects.Where(o => o.activeInHierarchy))
            Console.WriteLine("  " + g.name
                + (g.GetComponent<SpriteRenderer>() is { } s ? " " + s.color : "")
                + (g.GetComponent<TextMesh>() is { } t ? $" \"{t.text}\"" : "")
                + (g.GetComponent<BoxCollider>() is { enabled: false } ? " collider off" : "")
                + (g.GetComponent<Camera>() is { } c ? " field of view " + c.fieldOfView : ""));
    }

    /// <summary>
    /// Every box sits at z 0. With hit, a one-unit BoxCollider and a white SpriteRenderer make it
    /// tappable, and these are what the tests read as its colour.
    /// </summary>
    static GameObject Box(string name, float x, float y, GameObject parent = null, bool shown = true, bool hit = false)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        g.transform.parent = parent?.transform;
        g.SetActive(shown);
        if (hit)
        {
            g.AddComponent<BoxCollider>();
            g.AddComponent<SpriteRenderer>();
        }
        return g;
    }

    static GameObject Button(string name, float x, float y, GameObject parent = null) => Box(name, x, y, parent, true, true);

    static Camera NewCamera(string name)
    {
        var c = Box(name, 0, 0).AddComponent<Camera>();
        // Moved behind the boxes because Physics.Raycast only counts boxes whose z is not less
        // than the ray's origin, which ScreenPointToRay takes from this camera.
        c.transform.position = new Vector3(0, 0, -10);
        return c;
    }

    // The engine matches scene names without regard to case.
    static void Layout(string name)
    {
        NewCamera("Main Camera").gameObject.tag = "MainCamera";
        // Only these four names are respelled; any other, such as crow3, stays as given and falls
        // to the level branch.
        scene = name.ToLowerInvariant() switch
        {
            "manuscene" => "ManuScene",
            "slectbirds" => "Slectbirds",
            "crowlevelscene" => "CrowLevelScene",
            "eaglelevelscene" => "EagleLevelScene",
            _ => name
        };
        if (scene == "ManuScene")
        {
            Box("manu", 0, 0).AddComponent<ManuSceneScript>().load = Box("load", 0, 0, null, false);
            Button("play", 0, 0);
            Button("more", 0, -2);
        }
        else if (scene == "Slectbirds")
        {
            var s = Box("birds", 0, 0).AddComponent<SelectBirdScript>();
            s.crow = Box("crow", 0, 2);
            s.eagle = Box("eagle", 0, 2, null, false);
            s.left = Box("left", -3, 0, null, false, true);
            s.right = Button("right", 3, 0);
            Button("select", 0, -2);
            Button("back", -3, -4);
        }
        else if (scene.EndsWith("LevelScene"))
        {
            var bird = scene == "CrowLevelScene" ? "crow" : "eagle";
            var holder = Box("levelselect", 0, 0);
            Box("bg", 0, 0, holder);
            Box("loading", 0, 0, holder, false);
            // Two rows of five: x is i%5*2-4 and y is 2-i/5*2, so i = 7 gives crow8 at (0, 0).
            var levels = Enumerable.Range(0, 10).Select(i => Button(bird + (i + 1), i % 5 * 2 - 4, 2 - i / 5 * 2)).ToArray();
            foreach (var l in levels)
            {
                // Gray with its collider off, a level cannot be hit until a script whitens it and
                // enables the collider; the tests count both as unlocked.
                l.GetComponent<SpriteRenderer>().color = Color.gray;
                l.GetComponent<BoxCollider>().enabled = false;
                l.tag = "levels";
            }
            if (bird == "crow")
                holder.AddComponent<CrowLevelsScript>().levels = levels;
            else
                holder.AddComponent<EagleLevelsScript>().levels = levels;
            Button("back", -4, -4);
        }
        else
            Level(name.StartsWith("crow") ? int.Parse(name[4..]) - 1 : int.Parse(name[5..]) + 9);
    }

    // A level scene: crow1-crow10 are levels 0-9, eagle1-eagle10 levels 10-19.
    static void Level(int levelno)
    {
        var script = Box("script", 0, 0);
        var f = script.AddComponent<FireCountScript>();
        f.maxbirdkilled = 3;
        f.maxmisfire = 3;
        f.time = 60;
        f.tkill = Box("tkill", -4, 6).AddComponent<TextMesh>();
        f.ckill = Box("ckill", -3, 6).AddComponent<TextMesh>();
        f.tmis = Box("tmis", 3, 6).AddComponent<TextMesh>();
        f.cmiss = Box("cmiss", 4, 6).AddComponent<TextMesh>();
        f.timetext = Box("timetext", 0, 6).AddComponent<TextMesh>();
        var states = script.AddComponent<GAMEStates>();
        states.levelno = levelno;
        states.pausepanel = Panel("pausepanel", "resume", "restart", "menu");
        states.failedpanel = Panel("failedpanel", "restart", "menu");
        states.completepanel = Panel("completepanel", "next", "menu");
        // The tally runs before the HUD, so restart's reset is not undone by a clock already out;
        // the shot is taken before the buttons act, so a press on resume fires nothing.
        var hud = Box("hud", 0, 0);
        hud.AddComponent<GunHanddle>().guns = new[] { Box("gun1", 0, -6), Box("gun2", 0, -6, null, false) };
        var buttons = hud.AddComponent<ButtonsRaycasting>();
        buttons.uicam = NewCamera("UI Camera");
        buttons.script = script;
        Button("gunchange", -4, 4);
        Button("rate", -2, 4);
        Button("zoom", 2, 4);
        Button("pause", 4, 4);
        for (int i = 1; i <= 3; i++)
            Button("bird" + i, i * 3 - 6, 1).tag = "bird";
    }

    // A hidden panel; a button keeps its place on every panel that has it.
    static GameObject Panel(string name, params string[] buttons)
    {
        var panel = Box(name, 0, -3, null, false);
        foreach (var b in buttons)
            Button(b, Array.IndexOf(new[] { "resume", "restart", "menu", "next" }, b) * 2 - 3, -3, panel);
        return panel;
    }
}
