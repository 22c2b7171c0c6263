// The start: does the engine's part of loading levels, which the scene files would hold. Each
// level's builder makes its objects with their scripts and the values the Inspector would hold.
// Each line of standard input is one step: key names held during it, a number of frames (1 if
// none), or "click TEXT"; an empty line runs one frame with no key.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Main wires the builders into Engine, then turns each input line into held keys or a click and
/// runs that line's frames; the GUI text is echoed only when it has changed since the last echo.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The position in this array is the level index, so Boot is level 0 and ZombieResults is
        // level 7. Every GoTo, TAG, BALL and ZOMBIE number set below points into this order.
        Action[] builders = { Boot, Menu, Tag, TagResults, BallGame, BallResults, ZombieGame, ZombieResults };
        for (int i = 0; i < builders.Length; i++)
        {
            // Copying i gives each lambda its own index. A for loop shares one i across
            // iterations, so capturing i directly would leave every builder reading 8 and indexing
            // past the array.
            int level = i;
            Engine.Levels[level] = () =>
            {
                Console.WriteLine("level " + level);
                builders[level]();
            };
        }
        // Loading level 0 runs Boot and wakes its scripts before any input is read.
        Engine.Load(0);
        // shown is the GUI text last printed. Because it starts empty, nothing is printed until a
        // frame's OnGUI writes text.
        string shown = "";
        for (string line; (line = Console.ReadLine()) != null;)
        {
            int frames = 1;
            // Keys are cleared for every line, so a key stays held only for the frames of the line
            // that names it, and a click line holds no key.
            Engine.Keys.Clear();
            if (line.StartsWith("click "))
                Engine.Click = line.Substring("click ".Length);
            else
                foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    if (int.TryParse(word, out var n))
                        frames = n;
                    else
                        Engine.Keys.Add(word);
            for (int f = 0; f < frames; f++)
                Engine.Frame();
            // The comparison is made after all of a line's frames, so text that changes and
            // changes back within one line is never printed.
            if (Engine.Gui != shown)
                Console.Write(shown = Engine.Gui);
        }
    }

    static void Boot()
    {
        // Engine.Load removes every object not marked by DontDestroyOnLoad, so these score objects
        // reach later levels only if their scripts mark them.
        new GameObject("Score").AddComponent<Score>();
        var board = new GameObject("ScoreController");
        board.AddComponent<ScoreSort>();
        board.AddComponent<ScoreSortBall>();
        board.AddComponent<ScoreSortZombie>();
        new GameObject("StartUp").AddComponent<StartUp>().level = 1;
    }

    static void Menu()
    {
        var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        // These are indices in the builders array: 2 is Tag, 4 is BallGame and 6 is ZombieGame.
        menu.TAG = 2;
        menu.BALL = 4;
        menu.ZOMBIE = 6;
    }

    static void Tag()
    {
        var data = new GameObject("Data");
        var clock = data.AddComponent<PlayerControl>();
        clock.DeathTime = 20;
        // 3 is TagResults, while Return below gets 2, Tag's own index.
        clock.GoTo = 3;
        var snacks = data.AddComponent<SnackControl>();
        snacks.Snacks = 5;
        // A prefab is not live, so it gets no Awake, Update or collisions. Only copies made by
        // Instantiate do.
        snacks.SNACK = Engine.Prefab("Snack");
        snacks.SNACK.AddComponent<Snacks>();
        snacks.SNACK.AddComponent<Collider>();
        // This lays out thirty spawners on a 6 by 5 grid, two units apart, with x from -5 to 5 and
        // z from 2 to 10. For example, i = 13 is Spawner14 at x = 13 % 6 * 2 - 5 = -3 and z = 13 /
        // 6 * 2 + 2 = 6.
        for (int i = 0; i < 30; i++)
            Set(snacks, "Spawner" + (i + 1), Make("Spawner" + (i + 1), i % 6 * 2 - 5, i / 6 * 2 + 2).transform);
        var player = Make("Player", 0, 0);
        player.AddComponent<Player>().Controller = data;
        player.AddComponent<WasdMover>().speed = 5;
        player.AddComponent<Collider>();
        var zombie = Engine.Prefab("Zombie");
        zombie.AddComponent<Zombie>();
        zombie.AddComponent<MoveForward>().ZMove = 0.1;
        zombie.AddComponent<Collider>();
        // A 180 degree turn about y maps forward (0,0,1) to (0,0,-1), so the humans at z = 10 and
        // the zombie at z = 20 face the player at the origin.
        var towardsPlayer = Quaternion.Euler(0, 180, 0);
        foreach (var x in new[] { 0, 4 })
        {
            var human = Make("Human", x, 10);
            human.transform.rotation = towardsPlayer;
            var h = human.AddComponent<Human>();
            h.ThisSpot = human.transform;
            h.Zombie = zombie;
            human.AddComponent<Collider>();
        }
        // The one zombie in play is an Instantiate copy, so it is live while the prefab stays
        // idle.
        Object.Instantiate(zombie, new Vector3(0, 0, 20), towardsPlayer);
        Make("Camera", 0, 0).AddComponent<FollowTransform>().targetTransform = player.transform;
        new GameObject("Return").AddComponent<Return>().GoTo = 2;
    }

    static void TagResults()
    {
        var reset = Results<Reset>(2);
        reset.gameObject.AddComponent<ResetScore>().reset = reset.gameObject;
    }

    static void BallGame()
    {
        var data = new GameObject("Data");
        var game = data.AddComponent<GameDataBall>();
        game.GoTo = 5;
        game.NextSpawn = 1;
        var ball = Engine.Prefab("Ball");
        ball.AddComponent<Ball>();
        ball.AddComponent<MoveForward>().ZMove = -1;
        ball.AddComponent<SelfDestruct>().des = 3;
        ball.AddComponent<Collider>();
        // Holder i gets launchers 2i and 2i+1, so the twelve launchers are n = 0 to 11. At x = n -
        // 5.5 they sit one unit apart from -5.5 to 5.5; for example, n = 7 is at x = 1.5.
        for (int i = 0; i < 6; i++)
        {
            var loader = Make("Holder" + (i + 1), 0, 20).AddComponent<Loader>();
            loader.Attacker1 = Launcher(2 * i, ball);
            loader.Attacker2 = Launcher(2 * i + 1, ball);
            Set(game, "Holder" + (i + 1), loader.transform);
        }
        var player = Make("Player", 0, 0);
        player.AddComponent<CharacterBall>().Data = data;
        player.AddComponent<MoveLR>().speed = 5;
        player.AddComponent<Collider>();
        new GameObject("Return").AddComponent<Return>().GoTo = 4;
    }

    static Transform Launcher(int n, GameObject ball)
    {
        var launcher = Make("Launcher" + n, n - 5.5f, 20).AddComponent<Launcher>();
        launcher.projectile = ball;
        return launcher.transform;
    }

    static void BallResults() => Results<ResetBall>(4);

    static void ZombieGame()
    {
        var data = new GameObject("Data");
        var game = data.AddComponent<GameData>();
        game.GoTo = 7;
        game.NextSpawn = 5;
        game.MinSpawn = 2;
        game.projectile = Engine.Prefab("Attacker");
        // Parent points at the prefab. Instantiate remaps any field that refers to the source
        // object, so each spawned attacker's Bully refers to its own copy.
        game.projectile.AddComponent<Bully>().Parent = game.projectile;
        game.projectile.AddComponent<MoveForward>().ZMove = 0.3;
        game.projectile.AddComponent<Collider>();
        // The player is made before the spawners because their facing is computed from its
        // position.
        var player = Make("Player", 0, 0);
        for (int i = 1; i <= 5; i++)
        {
            // Spawners sit at x = 4i - 12, that is -8, -4, 0, 4 and 8, at z = 15. Setting forward
            // toward the origin gives spawner 1 a yaw of atan2(8, -15), about 151.9 degrees, with
            // no pitch since y is 0.
            var spawner = Make("Spawner" + i, 4 * i - 12, 15).transform;
            spawner.forward = player.transform.position - spawner.position;
            Set(game, "Spawner" + i, spawner);
        }
        player.AddComponent<Character>().Data = data;
        player.AddComponent<WasdMover>().speed = 5;
        player.AddComponent<Collider>();
        var bullet = Engine.Prefab("Bullet");
        bullet.AddComponent<MoveForward>().ZMove = 1;
        bullet.AddComponent<SelfDestruct>().des = 2;
        player.AddComponent<fire>().projectile = bullet;
        var door = Make("Door", -3, 3).AddComponent<SlidingDoor>();
        door.INX = -3;
        door.OUTX = -5;
        Make("Rock", 3, 3).AddComponent<RockBlockE>().dust = Engine.Prefab("Dust");
        var box = Make("Box", 2, 0);
        box.AddComponent<Rigidbody>();
        var jumper = Make("Jumper", 2, 0);
        jumper.AddComponent<BoxJumper>().box = box;
        jumper.AddComponent<Collider>();
        Make("Spinner", 0, -3).AddComponent<SpinY>().Speed = 5;
        Make("Lift", 0, -5).AddComponent<MoveUpDown>();
        new GameObject("Return").AddComponent<Return>().GoTo = 6;
    }

    static void ZombieResults() => Results<ResetZombie>(6);

    /// <summary>A results screen: the script with GoTo set and its three buttons placed apart.</summary>
    static T Results<T>(int goTo) where T : MonoBehaviour, new()
    {
        // T is only known to be a MonoBehaviour, so GoTo and the button positions are set by name.
        // If T lacks any of these public fields, GetField returns null and Set throws.
        var script = new GameObject("Results").AddComponent<T>();
        Set(script, "GoTo", goTo);
        Set(script, "buttonPos2", new Vector2(0.35f, 0.7f));
        Set(script, "buttonPos3", new Vector2(0.35f, 0.8f));
        return script;
    }

    /// <summary>
    /// Every object made this way sits at y = 0.
    /// </summary>
    static GameObject Make(string name, float x, float z)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, 0, z);
        return g;
    }

    /// <summary>Sets a field by name, as the Inspector does, where the fields are numbered.</summary>
    static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);
}
