// Power-ups, the store and tutorials, and the power-up rules: charges spent, refunded and saved, the rod's refusals.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// powerupsCount holds one charge count per power-up, index 0 for the rod and 1 for the chest, and
/// on a fresh start the counts are 3, 3, 3.
/// </summary>
public class PowerupTests
{
    static powerupScript Pu => game.Grid.powerups;
    /// <summary>
    /// The label is the text of the power-up's child Text: "x" followed by its charge count, such
    /// as x2 once one rod charge is taken.
    /// </summary>
    static string Label(int i) => Pu.powerups[i].GetComponentInChildren<Text>().text;

    // Open the menu (its power-ups grow in), pick one, let the menu close (its colliders come back).
    static void Choose(string name) => game.Do("click powerupButton", "wait 1", "click " + name, "wait 1");

    /// <summary>
    /// Gives a tap target for the power-ups that act on the whole board (chest and penguin) or for
    /// spending a rod charge: the first fish with an ID from 0 to 3 that is plain and not a
    /// hogfish.
    /// </summary>
    static blockScript AnyPlainFish() => game.Fish().First(b => b.ID < 4 && b.IsPlain() && !b.isHogfish);

    [Fact]
    public void ChoosingSpendsAChargeAndCancelRefundsIt()
    {
        game.Level(2);
        game.Do("click powerupButton", "wait 1");
        Assert.True(powerupScript.opened);
        game.Do("click rodPowerup");
        // Choosing takes the charge at once, before anything is tapped, so 3 becomes 2.
        Assert.Equal(2, Pu.powerupsCount[0]);
        Assert.Equal("x2", Label(0));
        Assert.True(Pu.powerupSelected);
        game.Do("click cancelPowerup", "wait 1");     // still up while the menu closes
        // Cancel returns the charge and clears both the selection and the open flag.
        Assert.Equal(3, Pu.powerupsCount[0]);
        Assert.Equal("x3", Label(0));
        Assert.False(Pu.powerupSelected);
        Assert.False(powerupScript.opened);
    }

    [Fact]
    public void RodRemovesTheTappedFishAndRefills()
    {
        game.Level(2);
        var g = game.Grid;
        var fish = game.Fish().First(b => b.ID == 1);     // pink: level 2's goal 0
        int x = fish.x, y = fish.y;
        Choose("rodPowerup");
        // With the rod chosen, a tap destroys that fish; after 2 seconds a new object fills its
        // cell and every cell holds a live fish.
        game.Tap(fish);
        var shown = game.Do("wait 2", "show");
        Assert.False(fish);
        Assert.All(game.Fish(), b => Assert.True(b));
        Assert.NotSame(fish, g.blockScripts[x, y]);
        Assert.Equal(2, Pu.powerupsCount[0]);
        // The removed pink fish counts toward the goal: pinkCount becomes 1 and goal 0 drops from
        // 10 to 9, while moves stay at 25.
        Assert.Equal(1, g.levelInfo.pinkCount);
        Assert.Contains("text goal0Left: 9", shown);
        Assert.Contains("text moves: 25", shown);
    }

    [Fact]
    public void ChestTakesEveryHogfishsSpikes()
    {
        game.Level(17);     // hogs at 0,5 1,5 4,5 5,5
        var hogs = game.Fish().Where(b => b.isHogfish).ToList();
        Assert.NotEmpty(hogs);
        Choose("chestPowerup");
        game.Tap(AnyPlainFish());
        game.Do("wait 5");
        // The chest acts through the opaskaContainer animator's spawn trigger; after 5 seconds
        // each hogfish still exists but is no longer a hogfish.
        Assert.Contains("spawn", game.Get<Animator>("opaskaContainer").triggers);
        Assert.All(hogs, h => Assert.True(h && !h.isHogfish));
        // Only the chest's charge is spent, 3 to 2.
        Assert.Equal(2, Pu.powerupsCount[1]);
    }

    [Fact]
    public void PenguinBreaksAllIceWithinFourToSevenSeconds()
    {
        game.Level(34);     // goal 0: ten ice cubes, all there are
        var ice = game.Fish().Where(b => b.isIcecube).ToList();
        Assert.Equal(10, ice.Count);
        Choose("penguinPowerup");
        game.Tap(AnyPlainFish());
        Assert.Contains("Penguin", game.Get<Animator>("penguin").triggers);
        // At 3.9 seconds after the tap no ice has broken yet; by 3.9 + 3.2 = 7.1 seconds all of it
        // has, and the ice goal reaches 0.
        game.Do("wait 3.9");
        Assert.All(ice, b => Assert.True(b.isIcecube));
        var shown = game.Do("wait 3.2", "show");
        Assert.All(ice, b => Assert.False(b.isIcecube));
        Assert.Contains("text goal0Left: 0", shown);
    }

    [Fact]
    public void PaidPacksAddChargesSavedWithNoAdsForTheLargerOnes()
    {
        game.Level(2);
        // AnswerPaid(true) makes each purchase succeed.
        Store.AnswerPaid(true);
        game.Do("click buy2");
        // Counts go from 3,3,3 to 5,4,3, so buy2 adds 2,1,0; buy10 then adds 10,5,2 and buy100
        // adds 100,50,20. noads is set from buy10 on.
        Assert.Equal(new[] { 5, 4, 3 }, Pu.powerupsCount);
        Assert.False(PlayerPrefs.HasKey("noads"));
        game.Do("click buy10");
        Assert.Equal(new[] { 15, 9, 5 }, Pu.powerupsCount);
        Assert.Equal(1, PlayerPrefs.GetInt("noads"));
        game.Do("click buy100");
        Assert.Equal(new[] { 115, 59, 25 }, Pu.powerupsCount);
        Assert.Equal("x115", Label(0));

        // After a restart, the counts and noads are read back from saved data.
        game.Restart();
        game.Do("click Play", "click level2", "wait 10");
        Assert.Equal(new[] { 115, 59, 25 }, Pu.powerupsCount);
        Assert.Equal(1, PlayerPrefs.GetInt("noads"));
    }

    [Fact]
    public void TutorialsGuideFixedBoardsAndCanBeSkipped()
    {
        tutorials t = null;
        foreach (var n in new[] { 5, 16, 31, 1 })
        {
            game.Level(n);
            t = game.Grid.tutorial;
            var map = n == 1 ? t.level1 : n == 5 ? t.level5 : n == 16 ? t.level16 : t.level31;
            Assert.True(game.Grid.levelManager.isTutorial);
            Assert.True(t.skipButton.activeSelf);
            for (int x = 0; x < 6; x++)
                for (int y = 0; y < 7; y++)
                {
                    int v = map[x, y];     // 200 seaweed; 30x starfish, 40x hog, 5x ice of colour x
                    // Each code becomes an ID by v % 50, except seaweed: ice 52 gives 2, starfish
                    // 301 gives 1 and hog 403 gives 3.
                    Assert.Equal(v == 200 ? 200 : v % 50, game.Cell(x, y).ID);
                }
        }
        // Level 1, step 1: the three pink fish it shows; then step 2 wants six.
        game.Do("drag 4,0 3,0 2,0", "wait 3");
        // The tutorial's chain spends a move, 25 to 24, and moves the tutorial on to its next
        // step.
        Assert.Equal(24, game.Moves);
        Assert.Equal(6, t.expectedChain);
        // Skipping ends tutorial mode and hides the skip button; after that any plain chain of 3
        // is taken and costs a move, 24 to 23.
        game.Do("click tutorialSkip");
        Assert.False(game.Grid.levelManager.isTutorial);
        Assert.False(t.skipButton.activeSelf);
        game.Drag(game.PlainChain(3).Cells());
        Assert.Equal(23, game.Moves);
    }

    [Fact]
    public void ReopeningTheMenuRefundsAChargeAndAUsedOneIsSaved()
    {
        game.Level(2);
        // Opening the menu again while a power-up is chosen drops the choice and gives its charge
        // back.
        game.Do("click powerupButton", "wait 1", "click rodPowerup", "wait 1", "click powerupButton", "wait 1");
        Assert.Equal(3, Pu.powerupsCount[0]);
        Assert.False(Pu.powerupSelected);
        game.Do("click rodPowerup", "wait 1");
        game.Tap(AnyPlainFish());
        game.Do("wait 2");
        // A charge spent on a fish is saved at once as powerupCount0 = 2; the other power-ups,
        // unused, load at 3 after the restart.
        Assert.Equal(2, PlayerPrefs.GetInt("powerupCount0"));

        game.Restart();
        game.Do("click Play", "click level2", "wait 10");
        Assert.Equal(new[] { 2, 3, 3 }, Pu.powerupsCount);
        Assert.Equal("x2", Label(0));
    }

    [Fact]
    public void RodRefusesIceAndStarfishAndRefunds()
    {
        game.Level(32);     // ice and starfish
        foreach (Func<blockScript, bool> kind in new Func<blockScript, bool>[] { b => b.isIcecube, b => b.isStarfish })
        {
            var fish = game.Fish().First(kind);
            Choose("rodPowerup");
            game.Tap(fish);
            game.Do("wait 2");
            // The rod leaves ice and starfish in place, and each time the charge returns to 3 with
            // the selection cleared, so the second pass starts from the same state.
            Assert.True(fish && kind(fish));
            Assert.Equal(3, Pu.powerupsCount[0]);
            Assert.Equal("x3", Label(0));
            Assert.False(Pu.powerupSelected);
        }
    }

    [Fact]
    public void UnpaidStoreAddsNothing()
    {
        game.Level(2);
        // With no paid answer set, the purchases add nothing, and neither noads nor any count is
        // saved.
        game.Do("click buy2", "click buy10", "click buy100");
        Assert.Equal(new[] { 3, 3, 3 }, Pu.powerupsCount);
        Assert.False(PlayerPrefs.HasKey("noads"));
        Assert.False(PlayerPrefs.HasKey("powerupCount0"));
    }
}
