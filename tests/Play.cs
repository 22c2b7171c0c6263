/*
 * Gives xunit tests a shared base that resets the engine in a fresh working folder, records each
 * loaded level index, and runs frames with held keys or a clicked button.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the stand-in engine afresh in a new working folder, so PlayerPrefs starts
/// empty. The host's builders only record which level was loaded.
/// </summary>
public abstract class Play
{
    protected readonly List<int> loaded = new List<int>();

    protected Play()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Engine.Reset();
        for (int i = 0; i < 8; i++)
        {
            // Copying i keeps each builder on its own index; capturing the shared loop variable
            // would make every builder add 8.
            int level = i;
            Engine.Levels[level] = () => loaded.Add(level);
        }
    }

    protected static void Frames(int count, params string[] keys)
    {
        // Keys are replaced, not added to, so keys from an earlier call are released.
        Engine.Keys.Clear();
        Engine.Keys.UnionWith(keys);
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    protected static void Click(string text)
    {
        // Engine.Frame clears Click after OnGUI, so the click lasts one frame.
        Engine.Click = text;
        Frames(1);
    }

    protected static GameObject Make(string name, float x = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, 0, z);
        return g;
    }

    protected static Score NewScore(double value = 0)
    {
        var score = Make("Score").AddComponent<Score>();
        score.score = value;
        return score;
    }

    protected static int Count(string name) => Engine.objects.Count(g => g.name == name);
}
