/*
 * Checks the three score tables kept in PlayerPrefs under Score1 to Score5 plus a suffix. The
 * tests cover inserting the current score, showing and clearing a table, and the results buttons
 * and keys that load levels.
 */
using System;
using UnityEngine;
using Xunit;

public class ScoreTests : Play
{
    static void Table(string suffix, params float[] scores)
    {
        for (int i = 0; i < 5; i++)
            PlayerPrefs.SetFloat("Score" + (i + 1) + suffix, scores[i]);
    }

    static float[] Saved(string suffix)
    {
        var scores = new float[5];
        for (int i = 0; i < 5; i++)
            scores[i] = PlayerPrefs.GetFloat("Score" + (i + 1) + suffix, -1);
        return scores;
    }

    [Fact]
    public void EachSorterInsertsTheScoreIntoItsOwnTableAndSavesIt()
    {
        var score = NewScore();
        void Check<T>(string suffix) where T : MonoBehaviour, new()
        {
            Table(suffix, 9, 7, 5, 3, 1);
            score.score = 6;
            Make("ScoreController").AddComponent<T>();
            Frames(1);
            // The sorter is expected to consume the score, resetting it to 0, after inserting it.
            Assert.Equal(0, score.score);
        }
        Check<ScoreSort>("");
        Check<ScoreSortBall>("Ball");
        Check<ScoreSortZombie>("Zombie");
        // Reset drops the PlayerPrefs values held in memory, so the check below reads them back
        // from the file. This proves each sorter saved 6 in place and dropped the 1.
        Engine.Reset();
        foreach (var suffix in new[] { "", "Ball", "Zombie" })
            Assert.Equal(new float[] { 9, 7, 6, 5, 3 }, Saved(suffix));
    }

    [Fact]
    public void ResultsShowTheirTableAndTheirButtonsWork()
    {
        NewScore();
        var board = Make("ScoreController");
        board.AddComponent<ScoreSort>();
        board.AddComponent<ScoreSortBall>();
        board.AddComponent<ScoreSortZombie>();
        void Check(string suffix, int goTo, Action<GameObject> add)
        {
            Table(suffix, 9, 7, 5, 3, 1);
            var results = Make("Results");
            add(results);
            // Kept across loads, so the results survive the loads started by Play Again and Main
            // Menu. It is destroyed at the end so the next check shows only one table.
            UnityEngine.Object.DontDestroyOnLoad(results);
            Frames(3);
            Assert.Equal("1. 9\n2. 7\n3. 5\n4. 3\n5. 1\n[Clear data]\n[Play Again?]\n[Main Menu]\n", Engine.Gui);
            Click("Clear data");
            Frames(2);
            Assert.StartsWith("1. 0\n2. 0\n", Engine.Gui);
            // Clear data is expected to write zeros to the saved table as well as the shown one.
            Assert.Equal(new float[5], Saved(suffix));
            Click("Play Again?");
            Assert.Equal(goTo, loaded[^1]);
            Click("Main Menu");
            Assert.Equal(1, loaded[^1]);
            UnityEngine.Object.Destroy(results);
        }
        Check("", 2, g => g.AddComponent<Reset>().GoTo = 2);
        Check("Ball", 4, g => g.AddComponent<ResetBall>().GoTo = 4);
        Check("Zombie", 6, g => g.AddComponent<ResetZombie>().GoTo = 6);
    }

    [Fact]
    public void KeysClearTheTagTableAndLeaveOrReplay()
    {
        NewScore();
        Make("ScoreController").AddComponent<ScoreSort>();
        Table("", 9, 7, 5, 3, 1);
        var results = Make("Results");
        results.AddComponent<Reset>();
        results.AddComponent<ResetScore>().reset = results;
        Frames(3);
        Assert.StartsWith("1. 9\n", Engine.Gui);
        Frames(1, "k");
        Frames(2);
        Assert.StartsWith("1. 0\n", Engine.Gui);

        // Loading removes objects not kept, so a new Return is made before each key that should
        // load a level.
        Make("Return").AddComponent<Return>().GoTo = 2;
        Frames(1, "k");
        Assert.Equal(2, loaded[^1]);
        Make("Return").AddComponent<Return>().GoTo = 2;
        Frames(1, "i");
        Assert.Equal(1, loaded[^1]);
    }
}
