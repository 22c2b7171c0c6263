/*
 * Runs the ball game's data scripts without loading a level, routing every holder to one launcher
 * so its ball count can be checked. The assertions trace a round from loading to firing, through
 * the hit points running out and a level loading.
 */
using UnityEngine;
using Xunit;

public class BallTests : Play
{
    /// <summary>Six holders that are one Loader, whose two launchers are one Launcher ahead of the player.</summary>
    static (Loader, Launcher) Holders(object game)
    {
        var ball = Engine.Prefab("Ball");
        ball.AddComponent<Ball>();
        ball.AddComponent<MoveForward>().ZMove = -1;
        ball.AddComponent<Collider>();
        var launcher = Make("Launcher", 0, 10).AddComponent<Launcher>();
        launcher.projectile = ball;
        var loader = Make("Holder").AddComponent<Loader>();
        // All six Holder fields are set to the same loader, and its two attackers are one
        // launcher, so every ball passes through this single launcher's count.
        loader.Attacker1 = loader.Attacker2 = launcher.transform;
        for (int i = 1; i <= 6; i++)
            game.GetType().GetField("Holder" + i).SetValue(game, loader.transform);
        return (loader, launcher);
    }

    [Fact]
    public void RoundsFireThroughLoadersAndLaunchersUntilTheHitPointsRunOut()
    {
        var score = NewScore();
        var data = Make("Data");
        var game = data.AddComponent<GameDataBall>();
        game.GoTo = 5;
        game.NextSpawn = 1;
        var (loader, launcher) = Holders(game);
        var player = Make("Player");
        player.AddComponent<CharacterBall>().Data = data;
        player.AddComponent<Collider>();
        Frames(3);
        // With NextSpawn 1, three frames are expected to load three balls into the game, with none
        // yet in the launcher.
        Assert.Equal((3, 0), (game.Balls, launcher.Balls));
        Assert.Equal("Loaded: 3\nHitpoints left: 5\n", Engine.Gui);

        Frames(1, "f");
        Frames(3);
        Assert.Equal((0, 2, 1), (game.Balls, launcher.Balls, Count("Ball")));
        Assert.Equal((4, 3), (game.Loading, game.FiredBalls));
        // The precision of 3 compares to three decimal places, which absorbs float error when
        // NextSpawn drops from 1 to 0.9.
        Assert.Equal(0.9, game.NextSpawn, 3);
        Frames(3);
        Assert.Equal(2, launcher.Balls);
        Frames(25);
        Assert.Equal((0, 0, 2), (launcher.Balls, Count("Ball"), game.HitPoints));

        Frames(1, "f");
        Frames(60);
        // A single 5 means the game loaded its GoTo level exactly once, after the hit points ran
        // out. The score is expected to equal the balls fired.
        Assert.Equal(new[] { 5 }, loaded);
        Assert.True(game.FiredBalls > 3);
        Assert.Equal(game.FiredBalls, score.score);
    }

    [Fact]
    public void SecondVariantRefillsThreeFourFiveEveryNextSpawn()
    {
        var game = Make("Data").AddComponent<GameDataBall2>();
        game.NextSpawn = 1;
        var (loader, _) = Holders(game);
        Frames(1);
        Assert.Equal((3, 4), (game.Balls, game.Loading));
        Frames(1);
        Assert.Equal(2, game.Balls);
        // At 0.1 seconds per frame, Loading is expected to reach 5 after 1.3 more seconds and 6
        // after one more second.
        Frames(13);
        Assert.Equal(5, game.Loading);
        Frames(10);
        Assert.Equal(6, game.Loading);
    }
}
