/*
 * Feeds Program.Main a scripted session: boot, b on the menu, f held for 2000 frames, then a Main
 * Menu click. It checks the printed level lines and the top score that was banked.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class ExampleTests : Play
{
    [Fact]
    public void BallRoundFromTheMenuEndsWithTheFiredBallsOnTopOfItsTable()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("\nb\nf 2000\nclick Main Menu\n"));
        Program.Main();
        var lines = output.ToString().Split('\n');
        Assert.Equal(new[] { "level 0", "level 1", "level 4", "level 5" }, lines[..4]);
        // Each round holds one ball more than the last, from 3: the banked total is 3 + 4 + ... .
        int top = int.Parse(lines[4].Substring("1. ".Length));
        // The sum 3 + 4 + ... over n rounds is n(n + 5) / 2; for example, two rounds give 7.
        Assert.Contains(top, Enumerable.Range(1, 40).Select(rounds => rounds * (rounds + 5) / 2));
        Assert.Equal(new[] { "[Main Menu]", "level 1", "" }, lines[^3..]);
    }
}
