/*
 * Drives the game through Game.Run with the same text commands as standard input, then checks
 * scenes, objects and static game state after set numbers of frames. Every test starts from the
 * menu in a fresh temporary folder with copied resources, released keys and reset statics. This is
 * needed because the engine, input and game scripts keep their state in static fields that live
 * across tests, and for the same reason test parallelization is off. Start, Drop and the small
 * finders build the common steps: entering a mode, and placing a floor prefab clone just under
 * Mario or another object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test. Pointing the
    /// current directory at the copy keeps Resources.Load and the saved records inside the
    /// temporary folder.
    /// </summary>
    public GameTests()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var resources = Directory.CreateDirectory(Path.Combine(folder, "Assets", "Resources")).FullName;
        foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Assets", "Resources")))
            File.Copy(file, Path.Combine(resources, Path.GetFileName(file)));
        Directory.SetCurrentDirectory(folder);
        // Input is static, so a key left held by an earlier test would otherwise still read as
        // down.
        foreach (var key in Enum.GetValues<KeyCode>())
            Input.Release(key);
        Time.timeScale = 1f;
        mario.lifepoint = 5f;
        bonus.bonusPoint = 0;
        menuEvent.oneP = menuEvent.onePHard = menuEvent.twoPl = false;
        platformCreate.pause = platformCreat2P.pause = mario.dizzy = false;
        Scenes.Register();
        SceneManager.LoadScene(0);
    }

    static void Run(params string[] lines)
    {
        foreach (var line in lines)
            Assert.True(Game.Run(line), line);
    }

    /// <summary>
    /// The curtain fade takes about two seconds before the mode's scene loads. floorCreate is set
    /// only after that load, and one more frame runs before Mario is looked up.
    /// </summary>
    static GameObject Start(string mode, bool floors = false)
    {
        Run("click startGame", "click " + mode, "wait 2");
        floorTrue.floorCreate = floors;
        Run("wait 0.02");
        return GameObject.Find("mario");
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static List<GameObject> Floors() => Engine.objects.Where(o => o.tag == "floor").ToList();
    static bool Live(GameObject o) => Engine.objects.Contains(o);

    static GameObject Drop(int floor, GameObject player)
    {
        // In two-player mode the creator is a platformCreat2P, so the first lookup gives null and
        // the second one supplies the floor array.
        var floors = Find<platformCreate>("platformCreate")?.floors ?? Find<platformCreat2P>("platformCreate").floors;
        // 0.7 is half Mario's height plus half a floor's, so the floor's top meets his feet. An
        // item, 0.5 above the floor centre, lands inside his collider.
        var clone = GameObject.Instantiate(floors[floor], player.transform.position - new Vector3(0f, 0.7f), new Quaternion());
        Run("wait 0.04");
        return clone;
    }

    [Fact]
    public void MenuFadesBehindTheCurtainThenLoadsTheModeAndExitQuits()
    {
        var quit = false;
        Application.quitting += () => quit = true;
        Run("click exit");
        Assert.True(quit);

        // After one second the curtain is out and the menu has faded, but scene 0 is still loaded;
        // at two seconds the mode scene has started with the timer at 0.
        Run("click startGame", "click onePnormal", "wait 1");
        Assert.NotNull(GameObject.Find("curtain(Clone)"));
        Assert.True(Find<Image>("one").color.a <= 0f && Find<Text>("exT").color.a <= 0f);
        Assert.Equal(0, Game.scene);
        Run("wait 1.02");
        Assert.Equal(1, Game.scene);
        Assert.Equal("Time : 0 (s)", Find<Text>("timer").text);
    }

    [Fact]
    public void FloorsAreMadeBelowRiseCallForTheNextAndEndAtTheTop()
    {
        Start("onePnormal", true);
        var first = Floors().Single(f => f.transform.position.y == -5.5f);
        var top = Floors().Single(f => f != first);
        var offset = Find<Renderer>("background").material.mainTextureOffset.y;
        Run("wait 1");
        Assert.True(first.transform.position.y > -3.5f);
        Assert.Contains(Floors(), f => f.transform.position.y < -5f);
        Run("wait 1.7");
        Assert.False(Live(top));
        Assert.Matches(@"^Time : 2\.[6-9] \(s\)$", Find<Text>("timer").text);
        Assert.True(Find<Renderer>("background").material.mainTextureOffset.y > offset);
    }

    [Fact]
    public void DAndAWalkMarioWithTheAnimator()
    {
        var player = Start("onePnormal");
        var animator = player.GetComponent<Animator>();
        var x = player.transform.position.x;
        // Ten frames of D move Mario 0.5, and ten frames of A bring him back to the start.
        Run("press D", "wait 0.2");
        Assert.Equal(x + 0.5f, player.transform.position.x, 3);
        Assert.True(animator.GetBool("walk") && animator.GetBool("right") && !animator.GetBool("left"));
        Run("release D", "wait 0.02");
        Assert.False(animator.GetBool("walk"));
        Run("press A", "wait 0.2");
        Assert.Equal(x, player.transform.position.x, 3);
        Assert.True(animator.GetBool("lWalk") && animator.GetBool("left") && !animator.GetBool("right"));
        Run("release A", "wait 0.02");
        Assert.False(animator.GetBool("lWalk"));
    }

    [Fact]
    public void FloorItemsHurtHealScoreAndCarryMario()
    {
        var player = Start("onePnormal");
        var look = player.GetComponent<Renderer>();
        Drop(2, player);
        // A cactus takes one of five lifepoints and turns the material to hurt, which lasts less
        // than half a second.
        Assert.Equal(4f, mario.lifepoint);
        Assert.Equal("hurt", look.material.name);
        Assert.Equal(-30f, Find<Image>("greenBar").transform.localPosition.x, 3);
        Run("wait 0.5");
        Assert.Equal("normal", look.material.name);

        Drop(5, player);
        Assert.Equal(3.5f, mario.lifepoint);
        Assert.Null(GameObject.Find("badMushroom"));
        // Two good mushrooms bring life from 3.5 back to 5, and a third one is left in place at
        // full life.
        Drop(6, player);
        Drop(6, player);
        Assert.Equal(5f, mario.lifepoint);
        Assert.Null(GameObject.Find("goodMushroom"));
        Drop(6, player);
        Assert.NotNull(GameObject.Find("goodMushroom"));

        Drop(7, player);
        Assert.Equal("Score : 100", Find<Text>("bonus").text);
        var x = player.transform.position.x;
        // Standing on the belt floor for 0.2 seconds moves Mario more than 0.2 to the right
        // without any key pressed.
        Drop(4, player);
        Run("wait 0.2");
        Assert.True(player.transform.position.x > x + 0.2f);
    }

    [Fact]
    public void EscapePausesAndTheOverlayMenuLeavesOnlyWhilePaused()
    {
        Start("onePnormal");
        Run("click menu", "wait 0.02");
        Assert.Equal(1, Game.scene);
        var floor = Floors().Single();
        // Holding Escape for one frame gives exactly one GetKeyDown, which toggles the pause.
        Run("press Escape", "wait 0.02", "release Escape");
        var (y, time) = (floor.transform.position.y, timer.timer_i);
        Run("wait 1");
        Assert.Equal(1f, Find<Text>("Pt").color.a);
        // While paused, the floor does not rise and the timer does not count.
        Assert.Equal(y, floor.transform.position.y);
        Assert.Equal(time, timer.timer_i);
        Run("press Escape", "wait 0.1", "release Escape");
        Assert.Equal(0f, Find<Image>("but").color.a);
        Assert.True(floor.transform.position.y > y && timer.timer_i > time);
        Run("press Escape", "wait 0.02", "release Escape", "click menu", "wait 0.02");
        Assert.Equal(0, Game.scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(menuEvent.oneP);
    }

    [Fact]
    public void FallingOnBottomDieEndsTheGameAndKeepsTheBestRecord()
    {
        var player = Start("onePnormal");
        Run("wait 1");
        // At x 9 no floor lies below Mario, so he falls onto bottomDie and the game over scene
        // follows.
        player.transform.position = new Vector3(9f, 0f);
        Run("wait 1.5");
        Assert.Equal(4, Game.scene);
        // The record is written to persistentDataPath, here the temporary folder, while the
        // test.txt copied from Resources keeps its 0.
        Assert.Equal("0", File.ReadAllText("Assets/Resources/test.txt"));
        var record = File.ReadAllText(Path.Combine(Application.persistentDataPath, "test.txt")).Trim();
        Assert.True(float.Parse(record) > 1f);
        Assert.Equal("Best record : " + record + Environment.NewLine + " (s)", Find<Text>("newtext").text);
        Assert.Equal("Your record : " + timer.timer_i + " (s)", Find<Text>("thisRecord").text);

        Run("click menu", "wait 0.02");
        Assert.Equal(0, Game.scene);
        Assert.False(menuEvent.oneP);
        player = Start("onePnormal");
        player.transform.position = new Vector3(9f, 0f);
        Run("wait 1.5");
        Assert.Equal(4, Game.scene);
        // A second run that lasts a shorter time leaves the best record unchanged.
        Assert.Equal(record, File.ReadAllText(Path.Combine(Application.persistentDataPath, "test.txt")).Trim());
    }

    [Fact]
    public void HardFloorsRiseFasterAsTimeGoesOn()
    {
        Start("onePhard");
        var floor = Floors().Single();
        var y = floor.transform.position.y;
        Run("wait 0.02");
        var early = floor.transform.position.y - y;
        Run("wait 1");
        y = floor.transform.position.y;
        Run("wait 0.02");
        Assert.True(floor.transform.position.y - y > early);
    }

    [Fact]
    public void CannonSwitchesFiresReloadsAndStopsAtItsBounds()
    {
        Start("twoP");
        var icon = Find<Image>("icon");
        Run("press N", "wait 0.04", "release N");
        Assert.Equal("turtle", icon.sprite.name);
        Run("press N", "wait 0.04", "release N");
        Assert.Equal("cannon", icon.sprite.name);
        Run("press M", "wait 0.04", "release M");
        var bullet = GameObject.Find("Bullet(Clone)");
        // The bullet starts 2 to the right of the cannon at x -7, and a second press within 0.04
        // seconds still leaves only one bullet.
        Assert.Equal(-5f, bullet.transform.position.x, 3);
        Run("press M", "wait 0.04", "release M");
        Assert.Single(Engine.objects, o => o.name == "Bullet(Clone)");

        var cannon = GameObject.Find("cannon").transform;
        Run("press UpArrow", "wait 1");
        // Moving up stops at 2.8 and moving down stops at -4.4, however long the key is held.
        Assert.Equal(2.8f, cannon.position.y, 3);
        Run("release UpArrow", "press DownArrow", "wait 2", "release DownArrow");
        Assert.Equal(-4.4f, cannon.position.y, 3);
    }

    [Fact]
    public void BulletsHurtMarioAndBreakNormalFloors()
    {
        var player = Start("twoP");
        var cannon = GameObject.Find("cannon").transform;
        // Drop only uses the cannon as a place to clone floor 0, which is then moved 3 to the
        // right of the cannon, into the bullet's path.
        var floor = Drop(0, cannon.gameObject);
        floor.transform.position = cannon.position + new Vector3(3f, 0f);
        Run("press M", "wait 0.1", "release M");
        Assert.False(Live(floor));
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        Assert.NotNull(GameObject.Find("explode(Clone)"));

        Run("wait 1.6");
        player.transform.position = cannon.position + new Vector3(3f, 0f);
        Run("press M", "wait 0.1", "release M");
        Assert.Equal(4f, mario.lifepoint);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        Assert.Equal(player.transform.position.x, GameObject.Find("explode(Clone)").transform.position.x, 0);
    }

    [Fact]
    public void TurtlesLeaveMarioDizzyUnderPoopAndEndAtTheRightSide()
    {
        var player = Start("twoP");
        player.transform.position = GameObject.Find("cannon").transform.position + new Vector3(3f, 0f);
        // N switches to the turtle, and M then fires one at Mario, who stands 3 to the right.
        Run("press N", "wait 0.02", "release N", "press M", "wait 0.06", "release M");
        Assert.Equal(4.5f, mario.lifepoint);
        Assert.True(mario.dizzy);
        var x = player.transform.position.x;
        Run("press D", "wait 0.1");
        // While dizzy, D does not move Mario, and the poop hangs 0.5 above him.
        Assert.Equal(x, player.transform.position.x);
        Assert.Equal(player.transform.position.y + 0.5f, GameObject.Find("poop(Clone)").transform.position.y, 3);
        Run("release D", "wait 0.4");
        Assert.False(mario.dizzy);
        Assert.Null(GameObject.Find("poop(Clone)"));
        Run("wait 0.2");
        Assert.Null(GameObject.Find("Turtle(Clone)"));
    }

    [Fact]
    public void HistoryReadsBackWhatItWrote()
    {
        // A file that was never written reads back as null rather than throwing.
        history.write("lines.txt", new List<string> { "12.5", "3" });
        Assert.Equal(new[] { "12.5", "3" }, history.read("lines.txt"));
        Assert.Null(history.read("missing.txt"));
    }
}
