/*
 * Tests the attacker wave in GameData. Attackers spawn at one of five spawners, and NextSpawn
 * shrinks until it reaches MinSpawn. Each attacker that touches the player costs a hit point and
 * is removed, until the round loads GoTo and stores CurrentTime as the score.
 */
using UnityEngine;
using Xunit;

public class ZombieTests : Play
{
    [Fact]
    public void AttackersSpawnFasterUntilMinSpawnAndHitsEndTheRound()
    {
        var score = NewScore();
        var data = Make("Data");
        var game = data.AddComponent<GameData>();
        (game.NextSpawn, game.MinSpawn, game.GoTo) = (3, 1, 7);
        game.projectile = Engine.Prefab("Attacker");
        game.projectile.AddComponent<Bully>().Parent = game.projectile;
        game.projectile.AddComponent<Collider>();
        for (int i = 1; i <= 5; i++)
            typeof(GameData).GetField("Spawner" + i).SetValue(game, Make("Spawner", 10 * i, 50).transform);
        var player = Make("Player");
        player.AddComponent<Character>().Data = data;
        player.AddComponent<Collider>();
        Frames(2);
        // After the first spawn, NextSpawn has dropped from 3 to 2.
        Assert.Equal((0, 2.0), (game.Bullies, game.NextSpawn));
        var attacker = GameObject.Find("Attacker");
        Assert.Equal(50, attacker.transform.position.z);
        Assert.Equal(0, attacker.transform.position.x % 10);

        attacker.transform.position = player.transform.position;
        Frames(1);
        // The hit takes HitPoints to 4, removes the attacker and counts it in Bullies.
        Assert.Equal((4, 1, 0), (game.HitPoints, game.Bullies, Count("Attacker")));
        Frames(22);
        Assert.Equal(1.0, game.NextSpawn);
        Frames(10);
        Assert.Equal(1.0, game.NextSpawn);

        // Attackers are moved onto the player until the hit points run out.
        while (loaded.Count == 0 && game.HitPoints > 0)
        {
            GameObject.Find("Attacker").transform.position = player.transform.position;
            Frames(1);
        }
        Frames(1);
        Assert.Equal(new[] { 7 }, loaded);
        Assert.Equal(game.CurrentTime, score.score);
    }
}
