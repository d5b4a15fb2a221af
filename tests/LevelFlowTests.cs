// Winning, running out of moves, the popup buttons, pause and the idle hint, and the rules they rest on: goals of each kind,
// the lose popup's states, stars, interstitials, pause.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public static partial class game
{
    // A first start with no saved data, left in scene 0 (the boot not yet run on).
    public static void Boot(int seed = 1)
    {
        File.Delete(prefs);
        log.GetStringBuilder().Clear();
        scenes.Boot(seed);
    }

    public static string Text(string name) => Get<Text>(name).text;

    // The board cell "x,y".
    public static blockScript At(string xy) => Cell(int.Parse(xy.Split(',')[0]), int.Parse(xy.Split(',')[1]));

    // Draws the chain and waits until the caught fish are replaced and the board takes input again.
    public static void Catch(List<string> chain)
    {
        Assert.NotNull(chain);
        Drag(chain);
        Do("wait 3");
    }

    // A chain of `length` that a player can draw, through a cell for each of `musts`.
    public static List<string> FindChainThrough(int length, params Func<blockScript, bool>[] musts) =>
        Chains(length).FirstOrDefault(p => musts.All(m => p.Any(m)))?.Cells().ToList();
}

public class LevelFlowTests
{
    static int Count(string shown, string line) => shown.Split('\n').Count(l => l.Trim() == line);

    static levelManager Manager => game.Get<levelManager>("levelManager");
    static TimeGUI Moves => game.Get<TimeGUI>("TimeGUI");

    // The level is won from the pause menu (skip), and its popup given time to show.
    static void Skip() => game.Do("click PauseButton", "click skip", "wait 6");

    // The last move is spent on a chain, so the extra-moves popup opens.
    static void SpendLastMove()
    {
        Moves.moves = 1;
        game.Catch(game.FindChain(3));
        Assert.True(game.Get<Transform>("losePopup").localScale.x > 0.9f);
    }

    static string[] EmptyBoard => Enumerable.Range(0, 7).Select(y => "row " + y + ": " + string.Join(" | ", Enumerable.Repeat("empty", 6))).ToArray();

    // Level 9's goals are its two palette fish (pink and red), each caught in a chain of its colour.
    [Fact]
    public void WinSavesProgressAndShowsThePopup()
    {
        game.Level(9, 35);
        game.Catch(game.FindChainThrough(3, b => b.isUnique));
        game.Catch(game.FindChainThrough(3, b => b.isUnique));
        game.Do("wait 6");
        var shown = game.Show();
        foreach (var row in EmptyBoard) Assert.Contains(row, shown);
        Assert.Equal(1, PlayerPrefs.GetInt("levelStars9"));
        Assert.Equal(10, PlayerPrefs.GetInt("maxLevel"));
        Assert.Contains("text popupLevel: Level 9", shown);
        Assert.Contains("text pinkCount: 3", shown);
        Assert.Contains("text redCount: 3", shown);
        Assert.Contains("text whiteCount: 0", shown);
        Assert.Contains("text score: 60\n", shown.Replace("\r", ""));
        Assert.Contains("text popupScore: 60\n", shown.Replace("\r", ""));
        Assert.DoesNotContain("popupStar", shown);
    }

    // Watching the ad gives 5 moves; the popup is offered once a level, so running out again loses.
    [Fact]
    public void OutOfMovesOffersFiveMovesForAnAdOnce()
    {
        game.Level(2);
        SpendLastMove();
        game.Do("click watchAd", "wait 1");
        Assert.Equal(5, Moves.moves);
        Assert.Equal(0, game.Get<Transform>("losePopup").localScale.x);
        Moves.moves = 0;
        game.Do("wait 5");
        Assert.Equal(0, game.Get<Transform>("losePopup").localScale.x);
        Assert.Contains("Start", game.Get<Animator>("levelLose").triggers);
        Assert.NotNull(GameObject.Find("popupLost"));
    }

    [Fact]
    public void PopupButtonsRestartGoOnOrLeave()
    {
        game.Level(2);
        Skip();
        game.Do("click retry", "wait 6");
        Assert.Equal("Level 2", game.Text("LevelGUI"));
        Assert.Equal(0, game.Get<Transform>("popupWon").localScale.x);
        Assert.Equal(200, game.Cell(0, 4).ID);
        Skip();
        game.Do("click next", "wait 6");
        Assert.Equal("Level 3", game.Text("LevelGUI"));
        Assert.Equal(200, game.Cell(2, 3).ID);
        Assert.Contains("image goal0: goal7", game.Show());
        Skip();
        game.Do("click menu", "wait 1");
        Assert.StartsWith("scene 2 mainMenu", game.Show());
        Assert.False(game.Get<AudioSource>("BGM").isPlaying);
    }

    [Fact]
    public void PauseByButtonOrEscapeThenResumeSkipOrLeave()
    {
        game.Level(2);
        game.Do("click PauseButton");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("text pauseTitle: Paused", game.Show());
        game.Do("click resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("PauseMenu"));
        game.Do("key Escape");
        Assert.Equal(0, Time.timeScale);
        game.Do("key Escape");
        Assert.Equal(1, Time.timeScale);
        game.Do("key Escape", "click skip", "wait 6");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(GameObject.Find("popupWon"));
        game.Level(2);
        game.Do("key Escape", "click quitToMenu", "wait 6");
        Assert.StartsWith("scene 2 mainMenu", game.Show());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void IdleTenSecondsHighlightsAChainOfThree()
    {
        game.Level(2);
        game.Catch(game.FindChain(3));
        var cells = game.Grid.blockScripts.Cast<blockScript>().ToList();
        foreach (var b in cells) b.anim.triggers.Clear();
        game.Do("wait 6");
        Assert.DoesNotContain(cells, b => b.anim.triggers.Contains("highlightChain"));
        game.Do("wait 2.5");
        var lit = cells.Where(b => b.anim.triggers.Contains("highlightChain")).ToList();
        Assert.Equal(3, lit.Count);
        Assert.All(lit, b => Assert.Equal(lit[0].ID, b.ID));
        Assert.All(lit, b => Assert.Contains(lit, n => n != b && Math.Abs(n.x - b.x) < 2 && Math.Abs(n.y - b.y) < 2));
        Assert.All(lit, b => Assert.Contains("highlightChainEnd", b.anim.triggers));
    }

    // moveFinder.findMove goes on up a column past a fish with no partner: on a board of 2x2 colour tiles (no two
    // touching fish alike) the only chain is (0,2) (0,3) (0,4), above a lone fish at the column's foot.
    [Fact]
    public void HintSearchGoesOnPastALoneFish()
    {
        game.Level(2);
        foreach (var b in game.Fish()) b.ID = b.x % 2 + 2 * (b.y % 2);
        game.Cell(0, 3).ID = 0;
        game.Do("wait 1");
        foreach (var b in game.Fish()) b.anim.triggers.Clear();
        game.Do("wait 10.5");
        Assert.Equal(new[] { "0,2", "0,3", "0,4" }, game.Fish().Where(b => b.anim.triggers.Contains("highlightChain")).Cells().OrderBy(c => c));
    }

    // Level 3: goal 7 counts yellow fish from chains of 5 or more, goal 2 red fish.
    [Fact]
    public void ColourGoalsCountTheirColourAndComboGoalsOnlyChainsOfFive()
    {
        game.Level(3);
        game.Catch(game.FindChain(3, 3));
        Assert.Equal("5", game.Text("goal0Left"));
        Assert.Equal("10", game.Text("goal1Left"));
        game.Catch(game.FindChain(3, 2));
        Assert.Equal("5", game.Text("goal0Left"));
        Assert.Equal("7", game.Text("goal1Left"));
        game.Catch(game.FindChain(5, 3));
        Assert.Equal("0", game.Text("goal0Left"));
        Assert.Equal("7", game.Text("goal1Left"));
    }

    // Level 34: goal 8 counts broken ice, goal 13 the yellow palette fish, not other yellow fish.
    [Fact]
    public void IceGoalCountsBrokenIceAndPaletteGoalOnlyItsFish()
    {
        game.Level(34);
        game.Catch(game.FindChain(3, 3));
        Assert.Equal("10", game.Text("goal0Left"));
        Assert.Equal("1", game.Text("goal1Left"));
        var chain = game.FindChainThrough(4, b => b.isUnique, b => b.isIcecube);
        int ice = chain.Count(c => game.At(c).isIcecube);
        game.Catch(chain);
        Assert.Equal((10 - ice).ToString(), game.Text("goal0Left"));
        Assert.Equal("0", game.Text("goal1Left"));
    }

    // Declined (2) or failed (3), the extra-moves popup closes and the level is lost, moves left at 0.
    [Fact]
    public void DeclinedOrFailedAdLosesTheLevel()
    {
        foreach (var failed in new[] { false, true })
        {
            game.Level(2);
            SpendLastMove();
            if (failed) game.Get<adManager>("adManager").state = 3; else game.Do("click declineAd");
            game.Do("wait 5");
            Assert.Equal(0, Moves.moves);
            Assert.Contains("Start", game.Get<Animator>("levelLose").triggers);
            Assert.NotNull(GameObject.Find("popupLost"));
            Assert.Null(GameObject.Find("popupWon"));
        }
    }

    // Level 6: each starfish caught takes the next slot and raises the rating; the best is kept on a replay;
    // levels 1-4 always get the full rating.
    [Fact]
    public void StarsFromStarfishSlotsKeepTheBestAndAreFullOnLevelsOneToFour()
    {
        game.Level(6);
        game.Catch(game.FindChainThrough(3, b => b.isStarfish));
        Assert.Equal(2, Manager.currentStars);
        game.Catch(game.FindChainThrough(3, b => b.isStarfish));
        Assert.Equal(3, Manager.currentStars);
        Assert.Equal(1, game.Get<Transform>("star1").childCount);
        Assert.Equal(1, game.Get<Transform>("star2").childCount);
        Assert.Equal(game.Get<Transform>("star2").position, game.Get<Transform>("star2").GetChild(0).position);
        Skip();
        Assert.Equal(3, PlayerPrefs.GetInt("levelStars6"));
        var shown = game.Show();
        Assert.Contains("image popupStar2: star", shown);
        Assert.DoesNotContain("popupStar3", shown);
        game.Do("click retry", "wait 6");
        Skip();
        Assert.Equal(3, PlayerPrefs.GetInt("levelStars6"));
        game.Level(2);
        Skip();
        Assert.Equal(4, PlayerPrefs.GetInt("levelStars2"));
        Assert.Contains("image popupStar3: star", game.Show());
    }

    // levelManager's count of popups since the last interstitial (private: the ad stand-in keeps no record).
    static int Interstitials => (int)typeof(levelManager).GetField("interstitialCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Manager);

    // The popup count runs 0 -> 1 -> 0, the ad shown on the second; with "noads" nothing counts.
    [Fact]
    public void InterstitialEverySecondPopupUnlessNoAds()
    {
        game.Level(2);
        Skip();
        Assert.Equal(1, Interstitials);
        game.Do("click next", "wait 6");
        Skip();
        Assert.Equal(0, Interstitials);
        game.Level(2);
        PlayerPrefs.SetInt("noads", 1);
        Skip();
        Assert.Equal(0, Interstitials);
    }

    [Fact]
    public void PauseStopsTimeAndBlocksDrawing()
    {
        game.Level(2);
        var chain = game.FindChain(3);
        var first = game.At(chain[0]);
        game.Do("click PauseButton");
        float t = Time.time;
        game.Drag(chain);
        game.Do("wait 2");
        Assert.Equal(t, Time.time);
        Assert.Equal(25, Moves.moves);
        Assert.Equal(0, blockScript.visitedChainCount);
        game.Do("click resume");
        game.Drag(chain);
        Assert.Equal(24, Moves.moves);
        Assert.False(first);
    }
}
