// Plays the Unity editor's part: the game's five scenes and their prefabs, built in code.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // The position in this array is the build index: 0 is the menu, 1 to 3 are the three play
        // modes and 4 is game over. SceneManager.LoadScene looks builders up by these numbers.
        Action[] build =
        {
            Menu,
            () => Play(typeof(platformMove), typeof(platformCreate)),
            () => Play(typeof(platformMoveHard), typeof(platformCreate)),
            () => Play(typeof(platformMove), typeof(platformCreat2P)),
            GameOver
        };
        for (int i = 0; i < build.Length; i++)
        {
            // A for loop shares one i across all iterations, so capturing i itself would make
            // every builder run with i equal to 5 and fail on build[5].
            int index = i;
            SceneManager.builders[index] = () =>
            {
                // Game.scene and the printed line are set before any object is built, so Show
                // reports the new scene as soon as it has loaded.
                Game.scene = index;
                Console.WriteLine("scene " + index);
                build[index]();
            };
        }
    }

    /// <summary>
    /// A width of zero means no collider at all; otherwise the box gets this size. Scripts are
    /// added after it in the given order, so component 0 is always the Transform.
    /// </summary>
    static GameObject Make(string name, string tag, float x, float y, float width, float height, bool trigger, params Type[] scripts)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y);
        if (width > 0f)
        {
            var box = o.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            box.isTrigger = trigger;
        }
        foreach (var script in scripts)
            o.AddComponent(script);
        return o;
    }

    static T Ui<T>(string name, float alpha = 1f) where T : Graphic
    {
        var ui = Make(name, "Untagged", 0f, 0f, 0f, 0f, false, typeof(T)).GetComponent<T>();
        ui.color = new Color(1f, 1f, 1f, alpha);
        return ui;
    }

    static void Menu()
    {
        var menu = Make("menuEvent", "Untagged", 0f, 0f, 0f, 0f, false, typeof(menuEvent)).GetComponent<menuEvent>();
        menu.background = Ui<Image>("background");
        menu.one = Ui<Image>("one");
        menu.oneT = Ui<Text>("oneT");
        menu.oneH = Ui<Image>("oneH");
        menu.oneHT = Ui<Text>("oneHT");
        menu.two = Ui<Image>("two");
        menu.twoT = Ui<Text>("twoT");
        menu.ex = Ui<Image>("ex");
        menu.exT = Ui<Text>("exT");
        // Prefab takes the curtain out of the live objects, so it only appears once a script
        // instantiates it.
        menu.curtain = Engine.Prefab(Ui<Image>("curtain").gameObject);
    }

    static void Play(Type move, Type create)
    {
        var explode = Engine.Prefab(new GameObject("explode"));
        var floors = new GameObject[8];
        // Items are indexed like floors: floor 2 carries a cactus, floor 3 a cactus with
        // cactusDestroy, floors 5 and 6 mushrooms, floor 7 a star and the rest nothing. The first
        // type also names and tags the item.
        Type[][] items = { null, null, new[] { typeof(cactus) }, new[] { typeof(cactus), typeof(cactusDestroy) }, null, new[] { typeof(badMushroom) }, new[] { typeof(goodMushroom) }, new[] { typeof(star) } };
        for (int i = 0; i < floors.Length; i++)
        {
            var floor = Make("floor" + i, "floor", 0f, 0f, 2f, 0.4f, false, move);
            if (i < 2)
                floor.AddComponent<destroyNormalPlat>().explode = explode;
            if (i == 4)
                floor.AddComponent<belt>();
            if (items[i] != null)
                Make(items[i][0].Name, items[i][0].Name, 0f, 0.5f, 0.6f, 0.6f, true, items[i]).transform.SetParent(floor.transform);
            // Prefab removes the floor and its item from the live objects; clones made from it are
            // what appear in play.
            floors[i] = Engine.Prefab(floor);
        }

        var back = Make("background", "Untagged", 0f, 0f, 0f, 0f, false, typeof(Renderer), typeof(background));
        back.GetComponent<Renderer>().material = new Material { name = "background" };
        back.GetComponent<background>().speed = 0.1f;
        GameObject.Instantiate(floors[0], new Vector3(0f, -2f, -5f), new Quaternion());
        // The collider spans -1.8 to -0.8 in y. The first floor, at -2 with height 0.4, tops out
        // at -1.8, so Mario starts exactly on it without overlapping.
        var player = Make("mario", "mario", 0f, -1.3f, 0.6f, 1f, false, typeof(Renderer), typeof(Rigidbody2D), typeof(Animator), typeof(mario), typeof(marioMove));
        player.GetComponent<Renderer>().material = (Material)Resources.Load("normal");
        player.GetComponent<mario>().redBar = Ui<Image>("redBar");
        player.GetComponent<mario>().greenBar = Ui<Image>("greenBar");
        var walk = player.GetComponent<marioMove>();
        walk.animator = player.GetComponent<Animator>();
        walk.marioCh = player;
        walk.ridgid = player.GetComponent<Rigidbody2D>();

        // With zero width and one script, the script is component 1, right after the Transform.
        // dynamic lets the same field assignments work for both platformCreate and
        // platformCreat2P, with the fields set by name at run time.
        dynamic creator = Make("platformCreate", "Untagged", 0f, 0f, 0f, 0f, false, create).components[1];
        creator.floors = floors;
        creator.Pt = Ui<Text>("Pt", 0f);
        var button = Ui<Image>("but", 0f);
        button.gameObject.AddComponent<returnEvent>();
        creator.but = button;
        creator.butT = Ui<Text>("butT", 0f);
        // Three wide invisible bands: a trigger at -3, a marker tagged top at 5, and bottomDie at
        // -8 to catch a fall.
        Make("floorTrue", "Untagged", 0f, -3f, 20f, 0.2f, true, typeof(floorTrue));
        Make("top", "top", 0f, 5f, 20f, 0.2f, true);
        Make("bottomDie", "Untagged", 0f, -8f, 20f, 2f, true, typeof(bottomDie));
        var clock = Ui<Text>("timer");
        clock.gameObject.AddComponent<timer>().text = clock;
        var score = Ui<Text>("bonus");
        score.gameObject.AddComponent<bonus>().score = score;
        if (move == typeof(platformMoveHard))
            Make("speedUnion", "Untagged", 0f, 0f, 0f, 0f, false, typeof(speedUnion));
        if (create != typeof(platformCreat2P))
            return;

        // The two-player extras are a cannon at x -7 that starts on the cannon sprite, with bullet
        // and turtle prefabs, and a tall rightside trigger at x 7.
        var cannon = Make("cannon", "Untagged", -7f, 0f, 0f, 0f, false, typeof(canonmove)).GetComponent<canonmove>();
        cannon.canon = cannon.gameObject;
        cannon.cannon = new Sprite { name = "cannon" };
        cannon.tur = new Sprite { name = "turtle" };
        cannon.icon = Ui<Image>("icon");
        cannon.icon.sprite = cannon.cannon;
        var bullet = Make("Bullet", "bullet", 0f, 0f, 0.4f, 0.4f, true, typeof(Bulletmove));
        bullet.GetComponent<Bulletmove>().explode = explode;
        cannon.Bullet = Engine.Prefab(bullet);
        var turtle = Make("Turtle", "turtle", 0f, 0f, 0.6f, 0.6f, true, typeof(turtleMove));
        turtle.GetComponent<turtleMove>().poop = Engine.Prefab(Make("poop", "Untagged", 0f, 0f, 0f, 0f, false, typeof(poop)));
        cannon.Turtle = Engine.Prefab(turtle);
        Make("rightside", "rightside", 7f, 0f, 0.2f, 20f, true);
    }

    static void GameOver()
    {
        var over = Make("gameoverEvent", "Untagged", 0f, 0f, 0f, 0f, false, typeof(gameoverEvent), typeof(test), typeof(history)).GetComponent<gameoverEvent>();
        over.newtext = Ui<Text>("newtext");
        over.thisRecord = Ui<Text>("thisRecord");
    }
}
