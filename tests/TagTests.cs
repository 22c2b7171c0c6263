/*
 * Tests the tag mode's scene components in a simulated frame loop. Each test builds GameObjects
 * with Make and attaches components, then advances time with Frames. It then checks the levels
 * recorded in loaded, the GUI text, counters and the score. The cases are menu level choice, the
 * round clock, snack spawning and eating, and zombie infection.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TagTests : Play
{
    [Fact]
    public void StartUpAndMainMenuLoadTheirLevels()
    {
        Make("StartUp").AddComponent<StartUp>().level = 1;
        Frames(1);
        Assert.Equal(new[] { 1 }, loaded);
        // Each pair is a key and the level it should load: the menu fields are set to 2, 4 and 6,
        // so "t" picks TAG, "b" BALL and "z" ZOMBIE. The key is passed to Frames.
        foreach (var (key, level) in new[] { ("b", 4), ("t", 2), ("z", 6) })
        {
            var menu = Make("Menu").AddComponent<MainMenu>();
            (menu.TAG, menu.BALL, menu.ZOMBIE) = (2, 4, 6);
            Frames(1, key);
            Assert.Equal(level, loaded.Last());
        }
    }

    [Fact]
    public void RoundShowsTimeLeftAndEndsPastDeathTime()
    {
        var score = NewScore();
        var clock = Make("Data").AddComponent<PlayerControl>();
        clock.DeathTime = 2;
        clock.GoTo = 3;
        Frames(1);
        // DeathTime 2 with one frame gone shows 1 as the whole seconds left.
        Assert.Equal("Time Left: 1\n", Engine.Gui);
        Frames(18);
        Assert.Empty(loaded);
        // Nineteen frames leave the round running, and three more push it past DeathTime 2, so
        // GoTo 3 loads. The score lands just above DeathTime.
        Frames(3);
        Assert.Equal(new[] { 3 }, loaded);
        Assert.InRange(score.score, 2, 2.15);
    }

    [Fact]
    public void SnacksSpawnAtSpawnersAndEatingOneQueuesAnotherAndAddsTime()
    {
        NewScore();
        var data = Make("Data");
        var clock = data.AddComponent<PlayerControl>();
        clock.DeathTime = 10;
        var snacks = data.AddComponent<SnackControl>();
        snacks.Snacks = 2;
        snacks.SNACK = Engine.Prefab("Snack");
        snacks.SNACK.AddComponent<Snacks>();
        snacks.SNACK.AddComponent<Collider>();
        for (int i = 1; i <= 30; i++)
            typeof(SnackControl).GetField("Spawner" + i).SetValue(snacks, Make("Spawner", 10 * i, 50).transform);
        var player = Make("Player");
        player.AddComponent<Player>().Controller = data;
        player.AddComponent<Collider>();
        Frames(1);
        // Each frame spawns one snack and takes one from Snacks, so 2 becomes 1 and then 0.
        Assert.Equal((1, 1), (snacks.Snacks, Count("Snack")));
        Frames(1);
        Assert.Equal((0, 2), (snacks.Snacks, Count("Snack")));
        var snack = GameObject.Find("Snack").transform.position;
        Assert.Contains(snack.x, Enumerable.Range(1, 30).Select(i => 10f * i));
        Assert.Equal(50, snack.z);

        player.transform.position = snack;
        Frames(1);
        // Both snacks may share a spawner, so the player can eat one or two. Each eaten snack adds
        // one back to Snacks and adds 5 to 10 to DeathTime.
        int eaten = 2 - Count("Snack");
        Assert.InRange(eaten, 1, 2);
        Assert.Equal(eaten, snacks.Snacks);
        Assert.InRange(clock.DeathTime, 10 + 5 * eaten, 10 + 10 * eaten);
    }

    [Fact]
    public void UnassignedSpawnerThrowsBeforeTheSnackIsCountedAndTheFrameGoesOn()
    {
        NewScore();
        var data = Make("Data");
        var snacks = data.AddComponent<SnackControl>();
        snacks.Snacks = 1;
        snacks.SNACK = Engine.Prefab("Snack");
        var clock = data.AddComponent<PlayerControl>();
        clock.DeathTime = 10;
        // With no spawners set, the spawn throws before Snacks is decremented, yet the clock still
        // advances about two frames.
        Frames(2);
        Assert.Equal(1, snacks.Snacks);
        Assert.InRange(clock.CurrentTime, 0.15, 0.25);
    }

    [Fact]
    public void ZombieTouchingHumanLeavesZombieAtThisSpotAndTouchingPlayerEndsRound()
    {
        var score = NewScore();
        var clock = Make("Data").AddComponent<PlayerControl>();
        clock.DeathTime = 100;
        clock.GoTo = 3;
        var prefab = Engine.Prefab("Zombie");
        prefab.AddComponent<Zombie>();
        prefab.AddComponent<Collider>();
        var human = Make("Human", 5);
        var h = human.AddComponent<Human>();
        h.ThisSpot = human.transform;
        h.Zombie = prefab;
        human.AddComponent<Collider>();
        var player = Make("Player", -5);
        player.AddComponent<Player>();
        player.AddComponent<Collider>();
        ((GameObject)Object.Instantiate(prefab, new Vector3(5, 0, 0.5f), Quaternion.identity)).name = "Walker";
        Frames(1);
        Assert.Null(GameObject.Find("Human"));
        var infected = GameObject.Find("Zombie");
        Assert.Equal(5, infected.transform.position.x);
        Assert.Equal(0, infected.transform.position.z);

        GameObject.Find("Walker").transform.position = player.transform.position;
        // Walker now overlaps the player, which ends the round early with a score near the elapsed
        // time.
        Frames(2);
        Assert.Equal(new[] { 3 }, loaded);
        Assert.InRange(score.score, 0.25, 0.35);
    }
}
