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

    // A chain of `length` plain fish (of `colour`, -1 any) that a player can draw.
    public static List<string> FindChain(int length, int colour = -1) =>
        Chains(length).FirstOrDefault(p => p.All(IsPlain) && (colour < 0 || p[0].ID == colour))?.Cells().ToList();

    // Every chain of `length` a player could draw: one colour, eight-way neighbours, starfish, ice and palette fish
    // included, hogs and bombs not; the first fish with no seaweed above it (unless clear is false).
    public static IEnumerable<List<blockScript>> Chains(int length, bool clear = true)
    {
        var g = Grid;
        foreach (var b in g.blockScripts)
            if (Link(b, b.ID) && (!clear || Clear(b)))
                foreach (var p in Grow(g, new List<blockScript> { b }, length)) yield return p;
    }

    static IEnumerable<List<blockScript>> Grow(grid g, List<blockScript> path, int length)
    {
        if (path.Count == length) { yield return path.ToList(); yield break; }
        var b = path[^1];
        for (int x = b.x - 1; x <= b.x + 1; x++)
            for (int y = b.y - 1; y <= b.y + 1; y++)
                if (x >= 0 && y >= 0 && x < g.boardWidth && y < g.boardHeigth && Link(g.blockScripts[x, y], path[0].ID) && !path.Contains(g.blockScripts[x, y]))
                {
                    path.Add(g.blockScripts[x, y]);
                    foreach (var p in Grow(g, path, length)) yield return p;
                    path.RemoveAt(path.Count - 1);
                }
    }

    static bool Link(blockScript b, int id) => b && b.ID == id && id < 4 && b.blockActive && !b.isHogfish && !b.isBomb;

    // A chain of plain fish only.
    public static List<blockScript> PlainChain(int length) => Chains(length).FirstOrDefault(p => p.All(IsPlain)) ?? throw new Exception("no plain chain of " + length);

    // No seaweed in the fish's column above it.
    public static bool Clear(blockScript b) => Enumerable.Range(0, b.y + 1).All(y => Grid.blockScripts[b.x, y].ID != 200);

    public static bool IsPlain(this blockScript b) => !b.isStarfish && !b.isIcecube && !b.isUnique;

    public static int Far(blockScript a, blockScript b) => Math.Max(Math.Abs(a.x - b.x), Math.Abs(a.y - b.y));

    public static IEnumerable<string> Cells(this IEnumerable<blockScript> chain) => chain.Select(b => b.x + "," + b.y);

    public static List<blockScript> Fish() => Grid.blockScripts.Cast<blockScript>().ToList();

    // A tap on one fish (press and release), as `drag X,Y`.
    public static void Tap(blockScript b) => Drag(new[] { b }.Cells());

    public static int Moves => Grid.timeGUI.moves;
}
