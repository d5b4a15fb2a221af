// Test helpers: a fresh start of the game through host/'s scenes and typed commands, as a player gives them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static partial class game
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "fishtests-" + Environment.ProcessId + ".txt");

    // What the scripts log; the engine logs a script's exception here and goes on, as Unity does.
    public static readonly StringWriter log = new StringWriter();

    static game()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
        Console.SetError(log);
        scenes.Register();
    }

    // A first start with no saved data (or with the map opened up to maxLevel), run to the main menu.
    public static void Start(int maxLevel = 1, int seed = 1)
    {
        File.Delete(prefs);
        if (maxLevel > 1) File.WriteAllText(prefs, "maxLevel\ti\t" + maxLevel + "\n");
        Restart(seed);
    }

    // A new run of the program on what was saved.
    public static void Restart(int seed = 1)
    {
        log.GetStringBuilder().Clear();
        scenes.Boot(seed);
        Do("wait 2");
    }

    // Level n from the map, run until its board takes input.
    public static void Level(int n, int seed = 1)
    {
        Start(n, seed);
        Do("click Play", "click level" + n, "wait 10");
    }

    // Runs host commands; a command the host refuses, or an exception in a script, fails the test.
    public static string Do(params string[] lines)
    {
        var o = new StringWriter();
        foreach (var l in lines) commands.Run(l, o);
        Assert.DoesNotContain("error:", o.ToString());
        Assert.DoesNotContain("Exception:", log.ToString());
        return o.ToString();
    }

    public static string Show() => Do("show");

    public static T Get<T>(string name) where T : Component => commands.Find(name).GetComponentInChildren<T>();

    public static grid Grid => Get<grid>("Grid");

    public static blockScript Cell(int x, int y) => Grid.blockScripts[x, y];

    // Drags the cells "x,y" as the drag command does.
    public static void Drag(IEnumerable<string> cells) => commands.Drag(cells.ToArray());

    // A chain of `length` neighbouring fish of one colour that a player can draw: plain fish, the first with no
    // seaweed above it. `colour` -1 takes any colour.
    public static List<string> FindChain(int length, int colour = -1)
    {
        var g = Grid;
        for (int x = 0; x < g.boardWidth; x++)
            for (int y = 0; y < g.boardHeigth; y++)
            {
                bool clear = true;
                for (int i = y; i >= 0; i--) clear &= g.blockScripts[x, i].ID != 200;
                var path = new List<blockScript>();
                if (clear && Walk(g, g.blockScripts[x, y], colour < 0 ? g.blockScripts[x, y].ID : colour, length, path))
                    return path.Select(b => b.x + "," + b.y).ToList();
            }
        return null;
    }

    static bool Plain(blockScript b, int id) => b && b.ID == id && id < 4 && b.blockActive && !b.isHogfish && !b.isBomb && !b.isStarfish && !b.isIcecube && !b.isUnique;

    static bool Walk(grid g, blockScript b, int id, int length, List<blockScript> path)
    {
        if (!Plain(b, id) || path.Contains(b)) return false;
        path.Add(b);
        if (path.Count == length) return true;
        for (int dx = -1; dx <= 1; dx++)
            for (int dy = -1; dy <= 1; dy++)
            {
                int x = b.x + dx, y = b.y + dy;
                if (x >= 0 && y >= 0 && x < g.boardWidth && y < g.boardHeigth && Walk(g, g.blockScripts[x, y], id, length, path)) return true;
            }
        path.RemoveAt(path.Count - 1);
        return false;
    }
}
