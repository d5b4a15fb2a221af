using UnityEngine;
using Xunit;

public class ScoreTests
{
    // Level 3's goals (7: five yellow fish from chains of 5 or more; 2: ten red fish), fed once a fish as grid feeds them.
    [Fact]
    public void LevelIsWonExactlyWhenEveryGoalIsMet()
    {
        game.Level(3);
        var score = game.Grid.scoreGUI;
        for (int i = 0; i < 4; i++) score.checkAndUpdateGoals(3, 5);
        for (int i = 0; i < 10; i++) score.checkAndUpdateGoals(2, 3);
        score.checkAndUpdateGoals(3, 4);
        Assert.False(score.levelWon);
        score.checkAndUpdateGoals(3, 6);
        Assert.True(score.levelWon);
    }
}
