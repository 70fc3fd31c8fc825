using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The jobs of a level, L1 to L19, played through the example's scenes.</summary>
public class LevelTests
{
    [Fact]
    public void StartSignalTurnsGreenAfterTwoSecondsAndGoesThreeSecondsLater()
    {
        Start();
        Do("click level1", "click playBtn", "wait 2.1");
        var screen = Screen();
        Assert.Contains("camera StationCamera1 facing (0, 0, 0)", screen);
        Assert.Contains("SignalImg [red]", screen);
        Assert.Contains("WaitingView", screen);
        Printed();
        Do("wait 2");
        screen = Screen();
        Assert.Contains("sound: HornSound plays horn", Printed());
        Assert.Contains("ObservationLbl \"You May Proceed\"", screen);
        Assert.Contains("SignalImg [green]", screen);
        Assert.Contains("camera MainCamera facing (0, 0, 0)", screen);
        Assert.DoesNotContain("WaitingView", screen);
        Do("wait 3");
        Assert.False(Shown("MessageBox") || GameObject.Find("SignalImg").GetComponent<Image>().enabled);
    }

    [Fact]
    public void CountdownTurnsRedAtFifteenAndEndsTheGameAtZero()
    {
        Level(0);
        Do("wait 10");
        Assert.Equal(180, int.Parse(Text("TimerLbl")) + int.Parse(Text("TotalTimeLbl")));
        Assert.Equal("10", Text("TotalTimeLbl"));
        Do("wait 155");
        Assert.Equal("15", Text("TimerLbl"));
        Assert.Contains("TimerLbl \"15\" RGB(1, 0.14, 0)", Screen());
        Assert.False(Shown("GameOverPopup"));
        Do("wait 15");
        Assert.Equal("00", Text("TimerLbl"));
        Assert.True(Shown("GameOverPopup"));
    }

    [Fact]
    public void SpeedLabelStepsTowardTheSliderBandAndTurnsRedOverTheLimit()
    {
        Level(0);
        Do("slider 3.2", "wait 1");
        Assert.Equal("4", Text("SpeedLbl"));
        Until(() => Train.z > 1150);
        Assert.Equal("75", Text("SpeedLbl"));
        Do("slider 1.8", "wait 0.5");
        Assert.Contains("SpeedLbl \"73\" RGB(1, 0.14, 0)", Screen());
    }

    [Fact]
    public void TrainRunsAtThreeQuartersOfItsSpeedWithTheEngineSound()
    {
        Level(0);
        Do("slider 3.2", "wait 22");
        float z = Train.z;
        Do("wait 2");
        Assert.InRange(Train.z - z, 110, 114);
        var engine = GameObject.Find("Train").GetComponent<AudioSource>();
        Assert.True(engine.isPlaying);
        Assert.Equal(0.5f, engine.pitch);
        Do("slider 0");
        Until(() => GameManager.speed == 0);
        Do("wait 0.1");
        Assert.False(engine.isPlaying);
        Assert.Contains("sound: Train stops engine", Printed());
    }

    [Fact]
    public void EveryLayoutIsDrivenThroughItsJunctionsToTheEnd()
    {
        for (int levelNo = 0; levelNo < 10; levelNo++)
        {
            Level(levelNo);
            DriveAll();
            Assert.True(Shown("CompletePopup"), "level" + levelNo + " stands at " + Train);
        }
    }

    [Fact]
    public void LimitZonesSetTheLimitAndEachOffenceCostsTenAccuracy()
    {
        Level(0);
        Do("slider 3.2");
        Until(() => Train.z > 150);
        Assert.Equal("100", Text("SpeedLimitTxt"));
        Until(() => Train.z > 1150);
        Assert.Equal("50", Text("SpeedLimitTxt"));
        Until(() => Shown("MessageBox"), 7);
        Do("wait 0.1");
        Assert.Equal("Over Speeding", Text("ObservationLbl"));
        Assert.Equal("90", Text("AccuracyLbl"));
        Assert.Equal(90, GameManager.accuracy);
    }

    [Fact]
    public void StationStopShowsRedThenGoesOnTenSecondsLater()
    {
        Level(1);
        StopAt(0);
        Do("wait 0.1");
        var screen = Screen();
        Assert.Contains("SignalImg [red]", screen);
        Assert.Contains("camera StationCamera2 facing (0, 0, 0)", screen);
        string timer = Text("TimerLbl");
        Do("wait 9.5");
        Assert.Equal(timer, Text("TimerLbl"));
        Printed();
        Do("wait 1.5");
        screen = Screen();
        Assert.Contains("sound: HornSound plays horn", Printed());
        Assert.Contains("SignalImg [green]", screen);
        Assert.Contains("camera MainCamera facing (0, 0, 0)", screen);
        Assert.NotEqual(timer, Text("TimerLbl"));
        Drive(1, 2);
        Assert.True(Shown("CompletePopup"));
    }

    [Fact]
    public void AfterAStationStopOneSpeedCheckRuns()
    {
        Level(2);
        Drive(0, 1);
        Do("slider 3.2");
        Until(() => GameManager.accuracy < 100, 60);
        Do("wait 6.5");
        Assert.Equal(90, GameManager.accuracy);
    }

    [Fact]
    public void PassingAStationWithoutStoppingEndsTheGame()
    {
        Level(0);
        Do("slider 3.2");
        Until(() => Shown("GameOverPopup"));
        Assert.Equal("Station Missed", GameManager.failReason);
        Assert.InRange(Train.z, 1680, 1700);
    }

    [Fact]
    public void CleanRunEarnsThreeStarsAndUnlocksTheNextLevel()
    {
        Level(0);
        DriveAll();
        Assert.Contains("levelStarImg [star3]", Screen());
        Assert.Equal(3, GameManager.getStarCalculate(0));
        Assert.Equal(1, GameManager.getLevelUnlocked());
    }

    [Fact]
    public void TurnNotTakenRunsIntoTheGameOverZone()
    {
        Level(1);
        Do("slider 3.2");
        Until(() => Shown("GameOverPopup"), 60, 1);
        Assert.True(GameManager.isGameOver);
        Assert.False(Shown("Blast(Clone)"));
        Assert.InRange(Train.z, 800, 900);
    }

    [Fact]
    public void BrakeTakesSpeedAndSliderStepsUntilReleased()
    {
        Level(0);
        Do("slider 3.2", "wait 22");
        Printed();
        Do("click BreakClicked");
        Assert.Contains("sound: BrakeSound plays brake", Printed());
        Assert.Equal(55, GameManager.speed);
        Assert.Equal(2.2f, GamePlayManager.instance.speedUpSlider.value, 3);
        Do("click BreakRelease", "wait 2");
        Assert.InRange(GameManager.speed, 47, 54);
        Do("click BreakClicked", "wait 4");
        Assert.InRange(GameManager.speed, 0, 10);
    }

    [Fact]
    public void PauseFreezesTheJourneyUntilResumed()
    {
        Level(0);
        Do("slider 3.2", "wait 3", "click pauseBtn");
        Assert.Contains("PausePopup", Screen());
        string timer = Text("TimerLbl");
        float z = Train.z;
        Do("wait 3");
        Assert.Equal((timer, z), (Text("TimerLbl"), Train.z));
        Do("click resumeBtn", "wait 1.1");
        Assert.NotEqual(timer, Text("TimerLbl"));
        Assert.True(Train.z > z);
        Do("key Escape");
        Assert.True(Shown("PausePopup"));
        Do("click resumeBtn");
    }

    [Fact]
    public void HornLightAndCameraButtons()
    {
        Level(0);
        Printed();
        Do("click hornBtn", "click lightBtn");
        Assert.Contains("sound: HornSound plays horn", Printed());
        var screen = Screen();
        Assert.Contains("FogLight on", screen);
        Assert.Contains("lightBtn (button) [light1]", screen);
        Do("click lightBtn");
        Assert.Contains("FogLight off", Screen());
        Do("click cameraBtn");
        Assert.Contains("camera CabCamera facing (0, 0, 0)", Screen());
        Do("click cameraBtn", "click cameraBtn");
        Assert.Contains("camera MainCamera facing (0, 0, 0)", Screen());
    }

    [Fact]
    public void AITrainRunsItsPathAndTurnsTheSignalGreen()
    {
        Level(0);
        var ai = GameObject.Find("AITrain");
        Do("slider 3.2");
        Until(() => ai.GetComponent<AITrainScript>().isAITrainStart);
        Do("wait 1");
        Assert.InRange(ai.transform.position.x, -330, -320);
        Do("wait 10");
        var screen = Screen();
        Assert.Contains("AITrain at (400, 0, 1000)", screen);
        Assert.Contains("greenLight", screen);
        Assert.Contains("SignalAnimation animating", screen);
        Assert.DoesNotContain("redLight", screen);
        Until(() => Train.z > 1320);
        Assert.False(ai.GetComponent<AITrainScript>().isAITrainStart);
    }

    [Fact]
    public void BoatStartsAtItsZone()
    {
        Level(0);
        Do("slider 3.2");
        Until(() => Train.z > 980);
        Assert.Equal(1400, GameObject.Find("Boat").transform.position.z);
        Do("wait 2");
        Assert.InRange(GameObject.Find("Boat").transform.position.z, 1540, 1560);
    }

    [Fact]
    public void AccidentBlastsAndEndsTheGameOneSecondLater()
    {
        Level(1);
        Do("slider 3.2");
        Until(() => Shown("Blast(Clone)"), 60, 0);
        Assert.Contains("sound: BlastSound plays blast", Printed());
        Assert.Equal(Train, GameObject.Find("Blast(Clone)").transform.position);
        Do("wait 0.8");
        Assert.False(Shown("Blast(Clone)") || Shown("GameOverPopup"));
        Do("wait 0.2");
        Assert.True(Shown("GameOverPopup"));
    }

    [Fact]
    public void HandHintsBlinkBetweenTheirZones()
    {
        Level(1);
        Do("slider 3.2");
        Until(() => Shown("RightHand"), 30, 0);
        Assert.InRange(Train.z, 180, 320);
        Until(() => !Shown("RightHand"), 1);
        Until(() => Shown("RightHand"), 1);
        Until(() => Train.z > 520, 30);
        Do("wait 0.1");
        Until(() => Shown("RightHand"), 2);
        Assert.False(Shown("RightHand"));
    }

    [Fact]
    public void SignalLampBlinksEveryHalfSecond()
    {
        Level(0);
        bool lit = Shown("LampLight");
        Do("wait 0.5");
        Assert.NotEqual(lit, Shown("LampLight"));
        Do("wait 0.5");
        Assert.Equal(lit, Shown("LampLight"));
    }

    [Fact]
    public void DragTurnsTheRigAndPitchesTheCameraWithinNinetyDegrees()
    {
        Level(0);
        Do("drag 1.5 0");
        Assert.Contains("camera MainCamera facing (0, 9, 0)", Screen());
        Do("drag 0 20");
        Assert.Contains("camera MainCamera facing (270, 9, 0)", Screen());
        Do("drag 0 -40");
        Assert.Contains("camera MainCamera facing (90, 9, 0)", Screen());
    }

    [Fact]
    public void ResultPopupsGoToTheNextJourneyRetryOrHome()
    {
        Level(0);
        DriveAll();
        Do("click nextBtn", "wait 2.1");
        Assert.Equal(("level1", "Ahmedabad"), (Application.loadedLevelName, GameManager.fromStationName));
        Level(6);
        DriveAll();
        Do("click retryBtn", "wait 4.2", "slider 3.2", "wait 3");
        Assert.Equal("level6", Application.loadedLevelName);
        Assert.True(Train.z > 10);
        Do("click pauseBtn", "click homeBtn", "wait 0.1");
        Assert.Equal("HomeScene", Application.loadedLevelName);
    }
}
