// Does the engine's part for the scripts in src/: builds the arena or the movie scene as the editor
// would, wires the public fields, and plays frames from the commands typed on standard input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the editor and the player's input: it builds one scene, then turns each typed
/// command into frames or messages on that scene.
/// </summary>
public static class Program
{
    /// <summary>The project's input settings: each axis is -1 or +1 while one of its keys is held.</summary>
    static readonly (string axis, KeyCode negative, KeyCode positive)[] axes =
    {
        ("Horizontalplayer1", KeyCode.A, KeyCode.D), ("Verticalplayer1", KeyCode.S, KeyCode.W),
        ("Horizontalplayer2", KeyCode.LeftArrow, KeyCode.RightArrow), ("Verticalplayer2", KeyCode.DownArrow, KeyCode.UpArrow),
    };

    public static void Main(string[] args)
    {
        // The first argument "movie" picks the intro scene; anything else, or no argument, builds
        // the arena.
        if (args.FirstOrDefault() == "movie") Movie(); else Arena();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Repeated spaces give no empty words, so "run  1   w" reads like "run 1 w".
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (w.FirstOrDefault())
                {
                    case null: break;
                    // The first word after "run" is seconds and the rest are key names, matched
                    // case-insensitively: "run 0.5 w d" plays 25 frames with W and D held. An
                    // unknown key name makes Enum.Parse throw ArgumentException, which the catch
                    // below turns into a message.
                    case "run": Run(Number(w[1]), w.Skip(2).Select(k => Enum.Parse<KeyCode>(k, true)).ToArray()); break;
                    case "mouse": Mouse(Number(w[1]), Number(w[2])); break;
                    case "touch": Touch(w[1], w[2]); break;
                    case "send": Send(w[1], w[2]); break;
                    case "show":
                        // A bare "show" prints every object, inactive ones too; named objects are
                        // looked up with Get, so inactive ones are found as well.
                        if (w.Length == 1) Engine.objects.ForEach(Show);
                        foreach (var n in w.Skip(1))
                            if (Get(n) is GameObject o) Show(o); else Console.WriteLine("no object " + n);
                        break;
                    default: Console.WriteLine("unknown command: " + w[0]); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("cannot read: " + line);
            }
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale is.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>The object of that name, active or not.</summary>
    public static GameObject Get(string name) => Engine.objects.Find(o => o.name == name);

    /// <summary>
    /// Unlike Get, GameObject.Find skips inactive objects, so a hidden object counts as absent here
    /// and the caller gets null.
    /// </summary>
    static GameObject Active(string name)
    {
        var o = GameObject.Find(name);
        if (o == null) Console.WriteLine("no active object " + name);
        return o;
    }

    /// <summary>Plays frames for that time with those keys held, each pressed on the first frame.</summary>
    public static void Run(float seconds, params KeyCode[] keys)
    {
        // Keys go into both sets. Engine.Frame clears pressed after the first frame, so GetKeyDown
        // is true only once while GetKey stays true for the whole run.
        Input.held.UnionWith(keys);
        Input.pressed.UnionWith(keys);
        foreach (var (axis, negative, positive) in axes)
            Input.axes[axis] = (keys.Contains(positive) ? 1 : 0) - (keys.Contains(negative) ? 1 : 0);
        // 50 frames per second, rounded: 1 s is 50 frames, 0.02 s is 1 frame and 0.005 s is none.
        // With no frame played, the keys stay in pressed until the next frame clears them.
        for (int i = (int)Math.Round(seconds * 50); i > 0; i--) Engine.Frame();
        Input.held.Clear();
        Input.axes.Clear();
    }

    public static void Mouse(float dx, float dy)
    {
        // The mouse axes last exactly one frame and are cleared right after it.
        Input.axes["Mouse X"] = dx;
        Input.axes["Mouse Y"] = dy;
        Engine.Frame();
        Input.axes.Clear();
    }

    /// <summary>The physics' part of a contact between the two objects.</summary>
    public static void Touch(string a, string b)
    {
        GameObject x = Active(a), y = Active(b);
        if (x == null || y == null) return;
        // Both sides get both the trigger and the collision message, so a script reacts whichever
        // handler it defines. A side without a Collider passes null to OnTriggerEnter.
        x.SendMessage("OnTriggerEnter", y.GetComponent<Collider>());
        y.SendMessage("OnTriggerEnter", x.GetComponent<Collider>());
        x.SendMessage("OnCollisionEnter", new Collision { gameObject = y });
        y.SendMessage("OnCollisionEnter", new Collision { gameObject = x });
    }

    /// <summary>The call that a UI button's click gives.</summary>
    public static void Send(string name, string method) { Active(name)?.SendMessage(method); }

    /// <summary>Prints the object and its components' public fields, as Unity's Inspector shows them.</summary>
    static void Show(GameObject o)
    {
        // Facing is the rotation applied to the forward vector (0, 0, 1).
        var t = o.transform;
        Console.WriteLine($"{o.name} ({o.tag}) {(o.activeSelf ? "active" : "inactive")} position {t.position} facing {t.rotation * new Vector3(0, 0, 1)} scale {t.localScale}");
        // Transform is skipped because the line above already prints it. DeclaredOnly leaves out
        // fields inherited from base classes, such as Component's gameObject.
        foreach (var c in o.GetComponents<Component>().Where(c => !(c is Transform)))
            Console.WriteLine("  " + c.GetType().Name + string.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Select(f => $" {f.Name}={Format(f.GetValue(c))}")));
    }

    /// <summary>
    /// The order of the cases matters. A string is IEnumerable, so it must come before that case. A
    /// Component prints its object's name, so it must come before UnityEngine.Object. A clip array
    /// prints as "[menu, battle, ending]".
    /// </summary>
    static string Format(object v) => v switch
    {
        null => "None",
        string s => s,
        Component c => c.gameObject.name,
        UnityEngine.Object o => o.name,
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => v.ToString(),
    };

    /// <summary>
    /// Reuses any object of that name, active or not, so every O("hp1") gives the same object. The
    /// tag applies only when the object is first created here.
    /// </summary>
    static GameObject O(string name, string tag = "Untagged") => Get(name) ?? new GameObject(name) { tag = tag };

    /// <summary>An object that only touches: a bullet or a potion.</summary>
    static GameObject Solid(string name, string tag)
    {
        // Because O reuses objects, a name made earlier keeps its old tag: "sword1" was already
        // made as Untagged by an earlier O call. Each call adds one more Collider.
        O(name, tag).AddComponent<Collider>();
        return O(name);
    }

    /// <summary>
    /// Clips that carry only a name, which is all the stubs and the Show output need.
    /// </summary>
    static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();

    static GameObject Player(string name, string tag)
    {
        var p = Solid(name, tag);
        p.AddComponent<Rigidbody>();
        p.AddComponent<Animator>();
        p.AddComponent<AudioSource>();
        p.AddComponent<Gravity_scale>();
        return p;
    }

    /// <summary>Builds the arena and plays its first frame, which wakes the scripts.</summary>
    public static void Arena()
    {
        // Reset first, so a second call starts from an empty scene and frame 0 instead of adding
        // copies.
        Engine.Reset();
        O("music").AddComponent<AudioSource>();
        O("music").AddComponent<start_music>().music = Clips("menu", "battle", "ending");
        var timer = O("timer");
        timer.AddComponent<AudioSource>();
        var clock = timer.AddComponent<倒數計時>();
        clock.music = Clips("ticking", "time_up");
        clock.counttime1 = O("time1").AddComponent<Text>();
        clock.counttime2 = O("time2").AddComponent<Text>();
        clock.text1 = O("clock");
        // Chained assignment: text_win gets the "win" object and win_end gets its Text. The lose
        // and even lines below work the same way.
        clock.win_end = (clock.text_win = O("win")).AddComponent<Text>();
        clock.lose_end = (clock.text_lose = O("lose")).AddComponent<Text>();
        clock.even_end = (clock.text_even = O("even")).AddComponent<Text>();
        clock.p1_hp = O("hp1");
        clock.p2_hp = O("hp2");
        O("hp1").AddComponent<healthBar>();
        O("hp2").AddComponent<healthBar>();
        var hud = O("hud").AddComponent<HP_Controller>();
        hud.player1_hp = O("hp1");
        hud.player2_hp = O("hp2");
        var cameras = O("cameras").AddComponent<camerachange>();
        cameras.cam0 = O("cam0");
        cameras.cam1 = O("cam1");
        cameras.cam2 = O("cam2");
        cameras.object1 = O("hud1");
        cameras.object2 = O("hud2");
        cameras.object3 = O("title");
        cameras.object4 = O("start");

        // Both controllers share this one clip object.
        var sword = new AudioClip { name = "sword" };
        var p1 = Player("player1", "target1");
        p1.AddComponent<Player_move>().player1 = p1;
        var control1 = p1.AddComponent<playerController>();
        control1.sword = O("sword1");
        control1.music = sword;
        // The bullet prefabs are ordinary scene objects carrying only a Collider; shooting copies
        // them with Instantiate into "bullet2(Clone)" and so on.
        p1.AddComponent<Shoot1_2>().BulletPrefab = Solid("bullet2", "attack2");
        p1.AddComponent<shoot>().BulletPrefab2 = Solid("bullet3", "attack3");
        var blood1 = p1.AddComponent<player_blood1>();
        blood1.player1 = p1;
        blood1.blood1 = O("hp1");
        var bottles = p1.AddComponent<event_bottles>();
        bottles.effects_bigger = O("effect_big");
        bottles.effects_healing = O("effect_heal");
        bottles.effects_speedup = O("effect_fast");
        bottles.blood = O("hp1");

        var p2 = Player("player2", "target2");
        p2.AddComponent<Player_move2>().player2 = p2;
        var control2 = p2.AddComponent<playerController2>();
        control2.sword = O("sword2");
        control2.music = sword;
        var guns2 = p2.AddComponent<shoot2>();
        guns2.BulletPrefab = Solid("bullet5", "attack5");
        guns2.BulletPrefab2 = Solid("bullet6", "attack6");
        var blood2 = p2.AddComponent<player_blood2>();
        blood2.player2 = p2;
        blood2.blood2 = O("hp2");
        var hits = p2.AddComponent<blood>();
        // Both fields of each pair get the same bar object.
        hits.player1 = hits.blood1 = O("hp1");
        hits.player2 = hits.blood2 = O("hp2");

        foreach (var name in new[] { "sword1", "sword2" })
        {
            var attack = Solid(name, "Untagged").AddComponent<Sword_attack>();
            attack.blood1 = O("hp1");
            attack.blood2 = O("hp2");
        }
        foreach (var i in new[] { "1", "2" })
        {
            var box = Solid("box" + i, "Box");
            box.AddComponent<Animator>();
            var content = box.AddComponent<Box_Controller>();
            content.Box = box;
            content.Box_1 = O("crate" + i);
            content.Bottle_health = Solid("health" + i, "Bottle_health");
            content.Bottle_big = Solid("bigger" + i, "Bottle_bigger");
            content.Bottle_speed = Solid("speed" + i, "Bottle_speedup");
        }
        var floor = O("floor");
        floor.AddComponent<Renderer>().materials = new[] { new Material { name = "floor" } };
        floor.AddComponent<ScrollingUVs_PDS>();

        // Every script that has a public field named timefunction gets the timer object. Scripts
        // without one get null from GetField and are skipped. This must run after all scripts are
        // added.
        foreach (var script in Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
            script.GetType().GetField("timefunction")?.SetValue(script, timer);
        // This frame runs Awake, OnEnable and Start on active objects, then their first
        // FixedUpdate and Update.
        Engine.Frame();
    }

    /// <summary>Builds the intro movie scene and plays its first frame.</summary>
    public static void Movie()
    {
        Engine.Reset();
        var camera = O("camera");
        camera.AddComponent<Animator>();
        camera.AddComponent<Camera_Controlelr>();
        camera.AddComponent<MouseControll>();
        O("closeup").AddComponent<Animator>();
        O("closeup").AddComponent<Camera_Character>();
        O("hero").AddComponent<Animator>();
        O("hero").AddComponent<walking>();
        var bottles = O("bottles").AddComponent<movie_bottle_controller>();
        bottles.Left_R = O("left_r");
        bottles.Right_R = O("right_r");
        bottles.Left_G = O("left_g");
        bottles.Right_G = O("right_g");
        bottles.Left_B = O("left_b");
        bottles.Right_B = O("right_b");
        Engine.Frame();
    }
}
