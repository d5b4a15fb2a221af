// The board and the rules it rests on: chains, seaweed, bombs, points. Boards come from a level and a
// seed (Random is seeded per run); the chains are looked up on the board, so a test states what it needs of them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests
{
    static levelInfo Info => game.Grid.levelInfo;
    static int Tally(int id) => new[] { Info.whiteCount, Info.pinkCount, Info.redCount, Info.yellowCount }[id];

    [Fact]
    public void ChainCatchesFishAndSpendsAMove()
    {
        game.Level(2);
        var g = game.Grid;
        // Three fish of a goal colour (level 2: goal 0 pink, goal 1 red), one under a fish in a column free of seaweed.
        blockScript faller = null;
        var chain = game.Chains(3).First(p => p.All(game.IsPlain) && (p[0].ID == 1 || p[0].ID == 2) && (faller = p
            .Where(c => c.y > 0 && Enumerable.Range(0, 7).All(y => g.blockScripts[c.x, y].ID != 200))
            .Select(c => g.blockScripts[c.x, c.y - 1]).FirstOrDefault(f => !p.Contains(f))) != null);
        int fallTo = faller.y + chain.Count(c => c.x == faller.x && c.y > faller.y);
        var caught = chain.Select(b => b.gameObject).ToList();
        var before = game.Fish();

        game.Drag(chain.Cells());
        Assert.All(caught, f => Assert.Same(g.boat, f.transform.parent));
        var shown = game.Do("wait 3", "show");

        Assert.All(caught, f => Assert.False(f));
        Assert.Equal(3, g.collectFish.anim.triggers.Count(t => t == "bump"));
        Assert.Same(faller, g.blockScripts[faller.x, fallTo]);
        Assert.Equal(3, game.Fish().Count(b => b && !before.Contains(b)));
        Assert.Equal(3, Tally(chain[0].ID));
        Assert.Contains("text moves: 24", shown);
        Assert.Contains("text score: 30", shown);
        Assert.Contains($"text goal{chain[0].ID - 1}Left: 7", shown);

        // Two links in a column free of seaweed: the fish spawned for the upper one falls for the lower one, and no
        // fish takes a link while it falls.
        game.Level(2);
        g = game.Grid;
        chain = game.Chains(3).First(p => p.All(game.IsPlain) && p.Any(b => p.Any(c => c.x == b.x && c.y > b.y)
            && Enumerable.Range(0, 7).All(y => g.blockScripts[b.x, y].ID != 200)));
        game.Drag(chain.Cells());
        game.Do("wait 1");
        Assert.Contains(game.Fish(), b => b.isMoving);
        Assert.All(game.Fish().Where(b => b.isMoving), b => Assert.False(b.blockActive));
    }

    [Fact]
    public void ShortChainOrReleaseAboveTheGridTopSpendsNothing()
    {
        game.Level(2);
        var before = game.Fish();
        game.Drag(game.PlainChain(2).Cells());
        var three = game.PlainChain(3);
        game.Drag(three.Cells().Append("top"));
        var shown = game.Do("wait 2", "show");

        Assert.Equal(before, game.Fish());
        Assert.Contains("text moves: 25", shown);
        Assert.Contains("text score: 0", shown);
        Assert.All(three, b => Assert.False(b.visited));
        Assert.All(three, b => Assert.Equal(0, b.GetComponent<LineRenderer>().positionCount));
        game.Drag(three.Cells());
        Assert.Equal(24, game.Moves);
    }

    [Fact]
    public void BackingUpDropsTheLastLink()
    {
        game.Level(2);
        var chain = game.PlainChain(4);
        game.Drag(chain.Cells().Append(chain[2].x + "," + chain[2].y));
        game.Do("wait 3");

        Assert.Equal(24, game.Moves);
        Assert.All(chain.Take(3), b => Assert.False(b));
        Assert.True(chain[3]);
        Assert.Equal(3, Tally(chain[0].ID));
    }

    [Fact]
    public void FishBelowSeaweedStartsNoChainAndTheHintFlashes()
    {
        game.Level(2);
        // Three fish of one colour, the first under seaweed, the last free of it.
        var chain = game.Chains(3, clear: false).First(p => p.All(game.IsPlain) && !game.Clear(p[0]) && game.Clear(p[2]));
        game.Drag(chain.Cells());
        game.Do("wait 1");

        Assert.Equal(25, game.Moves);
        Assert.All(chain, b => Assert.True(b));
        Assert.Contains("downLight", chain[0].anim.triggers);
        Assert.Contains(game.Fish(), b => game.Clear(b) && b.anim.triggers.Contains("Grow"));
        chain.Reverse();
        game.Drag(chain.Cells());
        Assert.Equal(24, game.Moves);
    }

    [Fact]
    public void LongChainsLeaveBombsThatBlowUp()
    {
        // Nine links: a colour bomb at the last; its tap catches every fish of its colour and nothing else.
        game.Level(2, seed: 5);
        var chain = game.PlainChain(9);
        var bomb = chain[^1];
        game.Drag(chain.Cells());
        game.Do("wait 2");
        Assert.True(bomb.isColorBomb);
        var rest = game.Fish().Where(b => b != bomb && b.ID != 200).ToList();
        var same = rest.Where(b => b.ID == chain[0].ID).ToList();
        Assert.NotEmpty(same);
        game.Tap(bomb);
        game.Do("wait 3");
        Assert.False(bomb);
        Assert.All(rest, b => Assert.Equal(!same.Contains(b), (bool)b));

        // Seven links ending on the board's edge: dynamite; its tap catches the 3 x 3 around it, nothing beyond.
        game.Level(2, seed: 5);
        chain = game.Chains(7).First(p => p.All(game.IsPlain) && (p[^1].x % 5 == 0 || p[^1].y % 6 == 0));
        bomb = chain[^1];
        game.Drag(chain.Cells());
        game.Do("wait 2");
        Assert.True(bomb.isDynamite && !bomb.isColorBomb);
        rest = game.Fish().Where(b => b != bomb && b.ID != 200).ToList();
        var near = rest.Where(b => game.Far(b, bomb) == 1).ToList();
        game.Tap(bomb);
        game.Do("wait 3");
        Assert.False(bomb);
        Assert.All(rest, b => Assert.Equal(!near.Contains(b), (bool)b));
    }

    [Fact]
    public void StarfishCaughtInItsColourTakesAStarSlotAndBombsLeaveIt()
    {
        game.Level(6, seed: 68);
        var g = game.Grid;
        var chain = game.Chains(3).First(p => p.Count(b => b.isStarfish) == 1 && p.Count(game.IsPlain) == 2);
        var star = chain.First(b => b.isStarfish).gameObject;
        game.Drag(chain.Cells());
        game.Do("wait 2");
        Assert.Same(g.star1, star.transform.parent);
        Assert.Equal(2, g.levelManager.currentStars);

        // A colour bomb of a starfish's colour leaves the starfish (not yellow: that would meet level 6's goals).
        game.Level(6, seed: 68);
        g = game.Grid;
        var stars = game.Fish().Where(b => b.isStarfish).ToList();
        chain = game.Chains(9).First(p => p[0].ID != 3 && p.All(game.IsPlain) && stars.Any(s => s.ID == p[0].ID));
        game.Drag(chain.Cells());
        game.Do("wait 2");
        game.Tap(chain[^1]);
        game.Do("wait 3");
        Assert.All(stars, s => Assert.True(s && s == g.blockScripts[s.x, s.y] && s.transform.parent == g.transform));
        Assert.Equal(0, g.levelManager.currentStars);
    }

    [Fact]
    public void HogfishCutsTheChainUntilABombOfItsColourTakesItsSpikes()
    {
        game.Level(16);     // the hogfish tutorial's fixed board: red hogs at 1,2 and 4,2
        blockScript hog1 = game.Cell(1, 2), hog2 = game.Cell(4, 2), first = game.Cell(3, 6);
        game.Do("drag 3,6 2,6 1,6 0,5 1,4 2,3 1,2", "wait 4");
        Assert.Equal(25, game.Moves);
        Assert.True(first);
        Assert.Contains("hogSpike", hog1.anim.triggers);

        // Nine reds leave a red colour bomb at 5,4; its tap takes both hogs' spikes but leaves them on the board.
        game.Do("drag 3,6 2,6 1,6 0,5 1,4 2,3 3,4 4,4 5,4", "wait 3", "drag 5,4", "wait 4");
        Assert.True(hog1 && hog2);
        Assert.False(hog1.isHogfish || hog2.isHogfish);

        game.Do("drag 2,0 3,0 3,1 4,2 5,2", "wait 3");
        Assert.False(hog2);
        Assert.Equal(23, game.Moves);
    }

    [Fact]
    public void ChainingIceBreaksItAndAColourBombThawsItsColour()
    {
        game.Level(33, seed: 9);    // goal 8: twelve ice cubes
        var chain = game.Chains(3).First(p => p[0].IsPlain() && p.Count(b => b.isIcecube) == 1 && p.Count(game.IsPlain) == 2);
        var ice = chain.First(b => b.isIcecube);
        game.Drag(chain.Cells());
        var shown = game.Do("wait 3", "show");
        Assert.True(ice);
        Assert.False(ice.isIcecube);
        Assert.Contains("Shatter", ice.animIce.triggers);
        Assert.All(chain.Where(b => b != ice), b => Assert.False(b));
        Assert.Contains("text goal0Left: 11", shown);
        Assert.Contains("text moves: 24", shown);

        game.Level(33, seed: 9);
        var all = game.Fish();
        chain = game.Chains(9).First(p => p[0].IsPlain() && p[^1].IsPlain() && !p.Any(b => b.isStarfish || b.isUnique)
            && all.Any(b => b.isIcecube && b.ID == p[0].ID && !p.Contains(b)));
        game.Drag(chain.Cells());
        game.Do("wait 2");
        var iced = game.Fish().Where(b => b.isIcecube).ToList();
        game.Tap(chain[^1]);
        game.Do("wait 3");
        Assert.All(iced, b => Assert.Equal(b.ID != chain[0].ID, b.isIcecube));
        Assert.All(iced, b => Assert.True(b));
    }

    [Fact]
    public void CatchingThePaletteFishMeetsItsGoal()
    {
        game.Level(6, seed: 22);    // goals: ten yellow (3), the yellow palette fish (13)
        var chain = game.Chains(3).First(p => p.Count(b => b.isUnique) == 1 && p.Count(game.IsPlain) == 2);
        var palette = chain.First(b => b.isUnique);
        game.Drag(chain.Cells());
        var shown = game.Do("wait 3", "show");
        Assert.False(palette);
        Assert.Contains("text goal1Left: 0", shown);
        Assert.Contains("text goal0Left: 8", shown);
    }

    [Fact]
    public void ChainsLinkOnlyTouchingFishOfTheFirstColour()
    {
        game.Level(2);
        var fish = game.Fish().Where(b => b.ID < 4 && b.IsPlain()).ToList();
        // A touching fish of another colour, then one of the same colour two cells away, end the chain at two.
        foreach (Func<List<blockScript>, blockScript, bool> wrong in new Func<List<blockScript>, blockScript, bool>[] {
            (p, f) => f.ID != p[0].ID && game.Far(f, p[1]) == 1,
            (p, f) => f.ID == p[0].ID && game.Far(f, p[1]) == 2 && !p.Contains(f) })
        {
            var (pair, extra) = game.Chains(2).Where(p => p.All(game.IsPlain))
                .Select(p => (p, fish.FirstOrDefault(f => wrong(p, f)))).First(t => t.Item2);
            game.Drag(pair.Append(extra).Cells());
        }
        game.Do("wait 1");
        Assert.Equal(25, game.Moves);

        // A diagonal step links.
        game.Drag(game.Chains(3).First(p => p.All(game.IsPlain) && p[0].x != p[1].x && p[0].y != p[1].y).Cells());
        Assert.Equal(24, game.Moves);
    }

    [Fact]
    public void AnOpenPauseOrPowerupMenuStopsDrawing()
    {
        game.Level(2);
        // Clear of the cells the open power-up menu covers (its colliders are off there).
        var chain = game.Chains(3).First(p => p.All(b => b.IsPlain() && (b.x < 3 || b.y < 4)));
        game.Do("click PauseButton");
        game.Drag(chain.Cells());
        game.Do("click resume", "click powerupButton", "wait 1");
        game.Drag(chain.Cells());
        game.Do("click cancelPowerup", "wait 1");
        Assert.Equal(25, game.Moves);
        game.Drag(chain.Cells());
        Assert.Equal(24, game.Moves);
    }

    [Fact]
    public void TutorialTakesOnlyTheChainLengthItExpects()
    {
        game.Level(1);      // step 1 wants the three pink fish 4,0 3,0 2,0; step 2 six reds from 4,0
        game.Do("drag 4,0 3,0 2,0", "wait 3");
        Assert.Equal(24, game.Moves);
        game.Do("drag 4,0 3,0 2,0", "wait 1");
        Assert.Equal(24, game.Moves);
        game.Do("drag 4,0 3,0 2,0 1,1 0,2 1,3", "wait 1");
        Assert.Equal(23, game.Moves);
    }

    [Fact]
    public void SeaweedStopsAColumnsFall()
    {
        game.Level(2);
        var g = game.Grid;
        // A link right under seaweed, with a fish above the seaweed that the chain leaves alone.
        blockScript under = null;
        var chain = game.Chains(3).First(p => p.All(game.IsPlain) && (under = p.FirstOrDefault(b => b.y > 1 && g.blockScripts[b.x, b.y - 1].ID == 200
            && !p.Any(c => c.x == b.x && c.y < b.y))) != null);
        int x = under.x, y = under.y;
        blockScript weed = g.blockScripts[x, y - 1], above = g.blockScripts[x, y - 2];
        game.Drag(chain.Cells());
        game.Do("wait 3");
        Assert.Same(weed, g.blockScripts[x, y - 1]);
        Assert.Same(above, g.blockScripts[x, y - 2]);
        Assert.True(g.blockScripts[x, y]);
        Assert.False(under);
    }

    [Fact]
    public void BombNeedsSevenLinksAndEightStillMakeDynamite()
    {
        game.Level(2, seed: 5);
        game.Drag(game.PlainChain(6).Cells());
        game.Do("wait 2");
        Assert.DoesNotContain(game.Fish(), b => b.isBomb);

        game.Level(2, seed: 5);
        var chain = game.PlainChain(8);
        game.Drag(chain.Cells());
        game.Do("wait 2");
        Assert.True(chain[^1].isDynamite && !chain[^1].isColorBomb);
    }

    [Fact]
    public void NoBombWhenTheLastLinkIsAStarfishIceOrPaletteFish()
    {
        foreach (var (level, seed, last) in new (int, int, Func<blockScript, bool>)[] {
            (6, 22, b => b.isStarfish), (6, 22, b => b.isUnique), (33, 9, b => b.isIcecube) })
        {
            game.Level(level, seed);
            game.Drag(game.Chains(7).First(p => last(p[^1])).Cells());
            game.Do("wait 2");
            Assert.Equal(24, game.Moves);
            Assert.DoesNotContain(game.Fish(), b => b.isBomb);
        }
    }

    [Fact]
    public void BombIgnoresTapsForASecondAfterItIsMade()
    {
        game.Level(2, seed: 5);
        // Nothing of the chain under its last link, so the bomb does not fall.
        var chain = game.Chains(7).First(p => p.All(game.IsPlain) && !p.Any(b => b.x == p[^1].x && b.y > p[^1].y));
        var bomb = chain[^1];
        game.Drag(chain.Cells());
        // The input lock after a chain (1.34 s for seven) outlasts the cooldown: lift it, as powerupScript.makeClickable does.
        grid.clickable = true;
        game.Tap(bomb);
        game.Do("wait 1");
        Assert.True(bomb && bomb.isDynamite);
        game.Tap(bomb);
        game.Do("wait 1");
        Assert.False(bomb);
    }

    // grid.pointsAnimation: 10 a fish; from 5 a combo of count*10*(count-2) rounded up to the next 100.
    [Fact]
    public void PointsAreTenAFishPlusAComboFromFive()
    {
        foreach (var (n, points) in new[] { (4, 40), (5, 50 + 200), (6, 60 + 300) })
        {
            game.Level(2, seed: 5);
            game.Drag(game.PlainChain(n).Cells());
            Assert.Contains("text score: " + points + "\n", game.Do("wait 3", "show").Replace("\r", ""));
        }
    }
}
