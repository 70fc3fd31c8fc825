/*
 * Each test opens a level through the Play helpers, then sets static GameManager or
 * GeneralFunctions state, or calls levelCompleted directly, and asserts the fields that result.
 */
using System.Globalization;
using System.Reflection;
using Xunit;
using static Play;

/// <summary>The rules the jobs rest on, with their edges.</summary>
public class RuleTests
{
    [Fact]
    public void SliderBandsGiveTheirTargetSpeedsAndHalfKeepsThePrevious()
    {
        Level(0);
        // maxSpeed is a private instance field read by reflection, so renaming it breaks this
        // test.
        var maxSpeed = typeof(GamePlayManager).GetField("maxSpeed", BindingFlags.NonPublic | BindingFlags.Instance);
        // The order matters: 0.5 expects 15 only because the 1.01 step before it set 15.
        foreach (var (value, target) in new[] { (9.6f, 250), (9.5f, 240), (6.2f, 165), (1.01f, 15), (0.5f, 15), (1f, 10), (0.4f, 0) })
        {
            Do("slider " + value.ToString(CultureInfo.InvariantCulture));
            Assert.Equal(target, (int)maxSpeed.GetValue(GamePlayManager.instance));
        }
    }

    [Fact]
    public void BrakeTakesTwentyThenTenAndStopsAtTen()
    {
        Level(0);
        // Traced: 55, then 35 after the click, 15 and 5 after each second, then it holds at 5.
        GameManager.speed = 55;
        Do("click BreakClicked");
        Assert.Equal(35, GameManager.speed);
        Do("wait 1");
        Assert.Equal(15, GameManager.speed);
        Do("wait 1");
        Assert.Equal(5, GameManager.speed);
        Do("wait 1");
        Assert.Equal(5, GameManager.speed);
    }

    [Fact]
    public void StarsFollowAccuracyAndOnlyTheBestIsKept()
    {
        Level(0);
        // Each tuple is accuracy, stars earned and stored best; the final 10 earns 1 star but the
        // stored 3 stays.
        foreach (var (accuracy, stars, best) in new[] { (59, 1, 1), (60, 2, 2), (79, 2, 2), (80, 3, 3), (10, 1, 3) })
        {
            GameManager.accuracy = accuracy;
            GeneralFunctions.instance.levelCompleted();
            Assert.Equal(stars, GamePlayManager.instance.starEarn);
            Assert.Equal(best, GameManager.getStarCalculate(0));
        }
    }

    [Fact]
    public void OnlyTheLatestLevelUnlocksAnotherUpToTheLast()
    {
        Level(0);
        GeneralFunctions.instance.levelCompleted();
        // Completing level 0 twice unlocks level 1 only once.
        GeneralFunctions.instance.levelCompleted();
        Assert.Equal(1, GameManager.getLevelUnlocked());
        GameManager.levelNo = 9;
        GameManager.setLevelUnlocked(9);
        GeneralFunctions.instance.levelCompleted();
        GeneralFunctions.instance.levelCompleted();
        Assert.Equal(9, GameManager.getLevelUnlocked());
        // Restart keeps PlayerPrefs, so startBtn then playBtn opens the highest unlocked level.
        Restart();
        Do("click startBtn", "click playBtn", "wait 2.5");
        Assert.Equal("level9", UnityEngine.Application.loadedLevelName);
    }

    [Fact]
    public void TurnsAreTakenOnlyInOrderWhileTheirSwitchIsRaised()
    {
        Level(6);
        var general = GeneralFunctions.instance;
        general.isSecondRight = general.isSecondLeft = true;
        // Only second switches are raised, so neither click takes a turn.
        Do("click RBtn", "click LBtn");
        Assert.False(GameManager.isSecondRightTurn || GameManager.isSecondLeftTurn);
        general.isFirstRight = true;
        Do("click RBtn");
        Assert.True(GameManager.isFirstRightTurn && !GameManager.isSecondRightTurn);
        // After the first right turn, a second click takes the second.
        Do("click RBtn");
        Assert.True(GameManager.isSecondRightTurn);
    }
}
