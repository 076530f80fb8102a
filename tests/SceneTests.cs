/*
 * Drives the arena and the intro movie through the same helpers the command loop uses. Each test
 * calls Program.Arena or Program.Movie first, which empties the shared static scene, so tests do
 * not depend on each other's state. Key presses, clicks and contacts go in through Program.Run,
 * Program.Send and Program.Touch. The tests then read back health bars, bullet clones, activeSelf
 * flags, animator parameters and transforms. Times are counted in 1/50 s frames, so each Run adds
 * seconds times 50 frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene is the engine's one static scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test resets the arena at least once and some reset it again partway through, so one test
/// can check several starting states.
/// </summary>
public class ArenaTests
{
    static GameObject Get(string name) => Program.Get(name);
    /// <summary>
    /// Returns null when the object lacks that component.
    /// </summary>
    static T Of<T>(string name) where T : Component => Get(name).GetComponent<T>();
    static int Health(string bar) => Of<healthBar>(bar).currentHealth;
    /// <summary>
    /// Counts Instantiate copies, which take the prefab's name with "(Clone)" added.
    /// </summary>
    static int Clones(string prefab) => Engine.objects.Count(o => o.name == prefab + "(Clone)");
    static bool[] Active(params string[] names) => names.Select(n => Get(n).activeSelf).ToArray();

    /// <summary>
    /// Resets the arena, then sends the messages the start, timer and music buttons would give.
    /// Match times below count from here.
    /// </summary>
    static void StartMatch()
    {
        Program.Arena();
        Program.Send("cameras", "Click");
        Program.Send("timer", "Click");
        Program.Send("music", "stop");
    }

    [Fact]
    public void StartSwitchesCamerasMusicAndClock()
    {
        // Checks the menu clip before the start click; StartMatch then rebuilds the arena from
        // scratch.
        Program.Arena();
        Assert.Equal("menu", Of<AudioSource>("music").clip.name);
        StartMatch();
        Assert.Equal(new[] { false, false, false }, Active("cam0", "title", "start"));
        Assert.Equal(new[] { true, true, true, true, true }, Active("cam1", "cam2", "hud1", "hud2", "clock"));
        Assert.Equal("battle", Of<AudioSource>("music").clip.name);
        // 50 frames after the start click, both clock texts read 99.
        Program.Run(1);
        Assert.Equal("99", Of<Text>("time1").text);
        Assert.Equal("99", Of<Text>("time2").text);

        Program.Arena();
        // A single frame with Space held shows the same views as the click, and cam0 is off.
        Program.Run(0.02f, KeyCode.Space);
        Assert.Equal(new[] { false, true, true, true, true }, Active("cam0", "cam1", "cam2", "hud1", "hud2"));
    }

    [Fact]
    public void TimerPlaysItsOwnClips()
    {
        Program.Arena();
        var audio = Of<AudioSource>("timer");
        Program.Send("timer", "start");
        Assert.True(audio.isPlaying && audio.loop);
        Assert.Equal(("ticking", 0.5f), (audio.clip.name, audio.volume));
        Program.Send("timer", "stop");
        Assert.False(audio.isPlaying);
        Program.Send("timer", "end");
        Assert.True(audio.isPlaying);
        Assert.Equal("time_up", audio.clip.name);
    }

    [Fact]
    public void TimeOutComparesHealth()
    {
        StartMatch();
        // With both bars still at 10 after 5000 frames, only "even" shows.
        Program.Run(100);
        Assert.Equal(new[] { true, false, false }, Active("even", "win", "lose"));
        Assert.Equal("ending", Of<AudioSource>("music").clip.name);
        Program.Run(2);
        Assert.Equal(0, Of<倒數計時>("timer").time_int);

        StartMatch();
        Of<healthBar>("hp1").minus();
        Program.Run(100);
        Assert.Equal(new[] { false, true, true }, Active("even", "win", "lose"));
        // One point down for player 1 shows both win and lose, placed at x 1440 and 480. The
        // knockout test below sees them swapped, 480 and 1440, which is how these tests tell the
        // winner.
        Assert.Equal((1440f, 480f), (Get("win").transform.position.x, Get("lose").transform.position.x));
        Assert.Equal("Game Over", Of<Text>("time1").text);
    }

    [Fact]
    public void KnockOutEndsTheMatchOnTheNextTick()
    {
        StartMatch();
        var bar = Of<healthBar>("hp2");
        // Four hits of 3 make 12 against 10 health; the bar clamps at 0.
        for (int i = 0; i < 4; i++) bar.minus3();
        Program.Run(1);
        Assert.Equal("Game Over", Of<Text>("time2").text);
        Assert.Equal((480f, 1440f), (Get("win").transform.position.x, Get("lose").transform.position.x));
        Program.Run(2);
        // The clock stays at 99 two seconds after the knockout, so it no longer counts down.
        Assert.Equal(99, Of<倒數計時>("timer").time_int);
    }

    [Fact]
    public void KeysMoveEachPlayerUntilTimeIsUp()
    {
        StartMatch();
        var p1 = Get("player1").transform;
        Program.Run(1, KeyCode.W);
        // One second of W moves player 1 by 40 along z, matching the speed of 40 that the potion
        // test reads.
        Assert.Equal(40, p1.position.z, 3);
        Program.Run(0.5f, KeyCode.D);
        Program.Run(1, KeyCode.W);
        Assert.True(p1.position.x > 13);
        Program.Run(1, KeyCode.UpArrow);
        Assert.Equal(40, Get("player2").transform.position.z, 3);

        // Together with the 3.5 s played above, this brings the match to 100.5 s. By then the
        // timeout seen in the test above has happened, and keys neither move nor fire.
        Program.Run(97);
        var before = p1.position;
        Program.Run(1, KeyCode.W, KeyCode.D, KeyCode.R);
        Assert.Equal(before, p1.position);
        Assert.Equal(0, Clones("bullet2"));
    }

    [Fact]
    public void SwordHurtsOnlyInsideItsWindowAndBreaksBoxes()
    {
        Program.Arena();
        // One frame of E starts player 1's swing, plays the shared sword clip and sets state 3.
        // Touches during that frame count.
        Program.Run(0.02f, KeyCode.E);
        Assert.Equal("sword", Of<AudioSource>("player1").clip.name);
        Assert.True(Of<AudioSource>("player1").isPlaying);
        Assert.Equal(3, Of<Animator>("player1").parameters["state"]);
        Program.Touch("sword1", "player2");
        Assert.Equal(9, Health("hp2"));
        Program.Touch("sword1", "box1");
        Assert.False(Get("crate1").activeSelf);
        // A second later the window has closed, so the same touch leaves 9.
        Program.Run(1);
        Program.Touch("sword1", "player2");
        Assert.Equal(9, Health("hp2"));

        Program.Run(0.02f, KeyCode.B);
        Assert.Equal(3, Of<Animator>("player2").parameters["state"]);
        Program.Touch("sword2", "player1");
        Assert.Equal(9, Health("hp1"));
    }

    [Fact]
    public void GunsFireOnTheirCooldownsAndBulletsHurt()
    {
        Program.Arena();
        Program.Run(0.02f, KeyCode.R);
        Assert.Equal(1, Clones("bullet2"));
        // Holding R for 1.9 s more fires no second bullet, so the cooldown is longer than that.
        Program.Run(1.9f, KeyCode.R);
        Assert.Equal(1, Clones("bullet2"));
        Program.Touch("bullet2(Clone)", "player2");
        // A bullet2 hit takes 2 (10 to 8) and removes the clone.
        Assert.Equal((8, 0), (Health("hp2"), Clones("bullet2")));
        Program.Run(3.2f, KeyCode.R);
        Assert.Equal(1, Clones("bullet2"));
        Program.Run(2.1f);
        // With no key held, the clone fired 2.1 s earlier is gone without hitting anything.
        Assert.Equal(0, Clones("bullet2"));

        Program.Arena();
        Program.Run(4.9f, KeyCode.N);
        // N fires nothing by 4.9 s after the reset but has fired once by 5.1 s. The same check for
        // T and M falls between 14.9 s and 15.1 s.
        Assert.Equal(0, Clones("bullet5"));
        Program.Run(0.2f, KeyCode.N);
        Assert.Equal(1, Clones("bullet5"));
        Program.Run(9.8f, KeyCode.T, KeyCode.M);
        Assert.Equal((0, 0), (Clones("bullet3"), Clones("bullet6")));
        Program.Run(0.2f, KeyCode.T, KeyCode.M);
        Assert.Equal((1, 1), (Clones("bullet3"), Clones("bullet6")));
        Program.Touch("player1", "bullet6(Clone)");
        // A bullet6 hit takes 3 (10 to 7) and removes the clone.
        Assert.Equal((7, 0), (Health("hp1"), Clones("bullet6")));

        // An ad hoc object tagged attack1 shows that this tag takes 1 and the hit removes the
        // object from the scene.
        var arrow = new GameObject("arrow") { tag = "attack1" };
        arrow.AddComponent<Collider>();
        Program.Touch("arrow", "player2");
        Assert.Equal(9, Health("hp2"));
        Assert.DoesNotContain(arrow, Engine.objects);
    }

    [Fact]
    public void BoxesBreakOnceShowingOnePotion()
    {
        Program.Arena();
        // One frame of Z breaks both boxes and shows exactly one potion from each box's three.
        // Breaking again changes nothing.
        Program.Run(0.02f, KeyCode.Z);
        var shown = Active("health1", "bigger1", "speed1", "health2", "bigger2", "speed2");
        Assert.Equal(new[] { false, false }, Active("crate1", "crate2"));
        Assert.Equal(1, shown.Take(3).Count(a => a));
        Assert.Equal(1, shown.Skip(3).Count(a => a));
        Assert.Equal(1, Of<Animator>("box1").parameters["broken"]);
        Program.Run(1, KeyCode.Z);
        Assert.Equal(shown, Active("health1", "bigger1", "speed1", "health2", "bigger2", "speed2"));
    }

    [Fact]
    public void PotionsHealGrowAndSpeedUpForAWhile()
    {
        Program.Arena();
        // Activated by hand because Touch finds only active objects.
        foreach (var name in new[] { "health1", "bigger1", "speed1", "speed2" }) Get(name).SetActive(true);
        var player = Get("player1").transform;
        var move = Of<Player_move>("player1");
        Of<healthBar>("hp1").minus3();
        Of<healthBar>("hp1").minus3();
        Program.Touch("player1", "health1");
        // 10 − 3 − 3 = 4, plus 3 from the potion, gives 7.
        Assert.Equal(7, Health("hp1"));
        Program.Touch("player1", "bigger1");
        Program.Touch("player1", "speed1");
        Program.Touch("player1", "speed2");
        // Two speed potions still give 80, the same as one, doubling the base 40; the big potion
        // triples the x scale.
        Assert.Equal((3f, 80f), (player.localScale.x, move.speed));
        Program.Run(4.9f);
        Assert.Equal(80, move.speed);
        Program.Run(0.2f);
        // Speed falls back between 4.9 s and 5.1 s after the touch; scale falls back between 7.9 s
        // and 8.1 s.
        Assert.Equal(40, move.speed);
        Program.Run(2.8f);
        Assert.Equal(3, player.localScale.x);
        Program.Run(0.2f);
        Assert.Equal(1, player.localScale.x);

        Program.Arena();
        Get("bigger1").SetActive(true);
        Get("speed1").SetActive(true);
        Program.Touch("player1", "bigger1");
        Program.Touch("player1", "speed1");
        // One frame of K undoes both effects and hides their effect objects.
        Program.Run(0.02f, KeyCode.K);
        Assert.Equal((1f, 40f), (Get("player1").transform.localScale.x, Of<Player_move>("player1").speed));
        Assert.Equal(new[] { false, false }, Active("effect_big", "effect_fast"));
    }

    [Fact]
    public void FloorScrollsAndGravityPulls()
    {
        Program.Arena();
        var material = Of<Renderer>("floor").materials[0];
        var offset = material.offsets["_MainTex"].x;
        var body = Of<Rigidbody>("player1");
        Of<Gravity_scale>("player1").gravityScale = 2;
        var fall = body.velocity.y;
        Program.Run(1);
        Assert.Equal(1, material.offsets["_MainTex"].x - offset, 3);
        // Over one second the floor offset grows by 1. Velocity falls by 19.62, which is 2 × 9.81
        // × 1 s, for gravityScale 2.
        Assert.Equal(-19.62, body.velocity.y - fall, 3);
    }
}

public class HealthBarTests
{
    [Fact]
    public void DamageTakesItsAmountDownToZero()
    {
        Program.Arena();
        var bar = Program.Get("hp1").GetComponent<healthBar>();
        bar.minus();
        bar.minus1();
        // 10 − 1 − 1 = 8; then −2 gives 6, and two −3 give 0.
        Assert.Equal(8, bar.currentHealth);
        bar.minus2();
        Assert.Equal(6, bar.currentHealth);
        bar.minus3();
        bar.minus3();
        Assert.Equal(0, bar.currentHealth);
        bar.minus();
        // Damage at 0 stays at 0, and the bar's width scale is 0 too.
        Assert.Equal(0, bar.currentHealth);
        Assert.Equal(0, bar.transform.localScale.x);
    }

    [Fact]
    public void HealingGivesThreeUpToFull()
    {
        Program.Arena();
        var bar = Program.Get("hp1").GetComponent<healthBar>();
        bar.minus3();
        bar.minus3();
        bar.healing3();
        // 10 − 6 + 3 = 7, so the width is 0.7. The next +3 would be 10.
        Assert.Equal(7, bar.currentHealth);
        Assert.Equal(0.7f, bar.transform.localScale.x, 3);
        bar.healing3();
        Assert.Equal(10, bar.currentHealth);
        Assert.Equal(1, bar.transform.localScale.x);
    }
}

public class MovieTests
{
    static Animator Anim(string name) => Program.Get(name).GetComponent<Animator>();
    static bool[] Bottles() => new[] { "left_r", "right_r", "left_g", "right_g", "left_b", "right_b" }.Select(n => Program.Get(n).activeSelf).ToArray();

    [Fact]
    public void CamerasPlayAndBottlesFollowTheKeys()
    {
        Program.Movie();
        // The first frame after the reset has already set both camera animators' states.
        Assert.Equal("Enviroment_Camera", Anim("camera").state);
        Assert.Equal("Character_movie", Anim("closeup").state);
        Program.Run(0.02f, KeyCode.O);
        Assert.Equal(new[] { false, false, true, true, false, false }, Bottles());
        Program.Run(0.02f, KeyCode.P);
        Assert.Equal(new[] { false, false, false, false, true, true }, Bottles());
        Program.Run(0.02f, KeyCode.I);
        Assert.Equal(new[] { true, true, false, false, false, false }, Bottles());
    }

    [Fact]
    public void HeroFollowsTheKeysAndTheMouseTurnsTheCamera()
    {
        Program.Movie();
        var hero = Anim("hero").parameters;
        Program.Run(0.02f, KeyCode.E);
        Assert.Equal(3, hero["state"]);
        Program.Run(0.5f);
        // State 3 from E still holds 0.52 s later and is back to 0 by 1.12 s.
        Assert.Equal(3, hero["state"]);
        Program.Run(0.6f);
        Assert.Equal(0, hero["state"]);
        Program.Run(0.02f, KeyCode.R);
        Assert.Equal(1, hero["state"]);
        Program.Run(0.6f, KeyCode.W);
        Assert.Equal(2, hero["state"]);

        Program.Mouse(10, 0);
        var camera = Program.Get("camera").transform;
        // 0.342 is sin 20°, so one frame with mouse X at 10 turns the camera 20° about y.
        Assert.Equal(0.342f, (camera.rotation * new Vector3(0, 0, 1)).x, 3);
    }
}
