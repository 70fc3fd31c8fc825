using EasyMobile;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The home screen's jobs, H1 to H7, and the first-run flag.</summary>
public class HomeTests
{
    [Fact]
    public void LevelMapOpensUnlockedLevelsWithTheirStars()
    {
        Start(2);
        GameManager.setStarCalculate(1, 2);
        Restart();
        var screen = Screen();
        Assert.Contains("level1 (button)", screen);
        Assert.Contains("level3 (button)", screen);
        Assert.Contains("stars2 [star2]", screen);
        Assert.Contains("lock4", screen);
        Assert.DoesNotContain("lock3", screen);
        Assert.DoesNotContain("stars4 [star0]", screen);
        Do("click level4");
        Assert.Contains("can't tap level4", Printed());
    }

    [Fact]
    public void LevelOrStartButtonFillsTheJourneyDetails()
    {
        Start(3);
        Do("click level3");
        Assert.Equal(new[] { "JOURNEY-3", "Bharuch", "Sabarmati", "05:00", "3" }, Labels());
        Do("click startBtn");
        Assert.Equal(new[] { "JOURNEY-4", "Baroda", "Bilimora", "05:00", "3" }, Labels());
    }

    static string[] Labels() => new[] { Text("journeyTxt"), Text("fromStationName"), Text("toStationName"), Text("totalTimeDisplay"), Text("totalStationDisplay") };

    [Fact]
    public void SoundAndMusicSwitchesAreSavedAndShownAgain()
    {
        Start();
        Printed();
        Do("click soundBtn");
        Assert.Contains("soundBtnIcon [soundOff]", Screen());
        Assert.DoesNotContain("click", Printed());
        Do("click soundBtn", "click musicBtn");
        string printed = Printed();
        Assert.Contains("One shot audio plays click", printed);
        Assert.Contains("sound: MusicPlayer stops menu", printed);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicOnOff"));
        Restart();
        var screen = Screen();
        Assert.Contains("musicBtn (button) [musicOff]", screen);
        Assert.Contains("soundBtn (button) [soundOn]", screen);
        Assert.DoesNotContain("MusicPlayer plays menu", screen);
        Printed();
        Do("click musicBtn");
        Assert.Contains("sound: MusicPlayer plays menu", Printed());
    }

    [Fact]
    public void PlayShowsTheLoadingPopupThenLoadsTheLevelTwoSecondsLater()
    {
        Start();
        Do("click level1");
        Printed();
        Do("click playBtn", "wait 0.3");
        Assert.Contains("loadingImg [loading0]", Screen());
        Assert.Contains("MusicPlayer plays loading", Printed());
        Assert.False(AdManager.IsShowingBannerAd());
        Do("wait 0.25");
        Assert.Contains("loadingImg [loading1]", Screen());
        Do("wait 1.3");
        Assert.Equal("HomeScene", Application.loadedLevelName);
        Do("wait 0.2");
        Assert.Equal("level0", Application.loadedLevelName);
    }

    [Fact]
    public void ExitPromptOpensFromKeysOrButtonAndYesQuits()
    {
        Start();
        Do("key Escape");
        Assert.Contains("ExitPopup", Screen());
        Do("click noBtn");
        Assert.DoesNotContain("ExitPopup", Screen());
        Do("key Menu", "click noBtn", "click exitBtn");
        Assert.Contains("ExitPopup", Screen());
        Do("click yesBtn");
        Assert.True(Host.quit);
    }

    [Fact]
    public void RateUsOpensTheStorePageAndShareSharesIt()
    {
        Start();
        Do("click rateUsBtn", "click shareBtn");
        string printed = Printed();
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.trainsimulator", printed);
        Assert.Contains("share: https://play.google.com/store/apps/details?id=com.example.trainsimulator", printed);
    }

    [Fact]
    public void BannerShowsAtHomeAndAnInterstitialIsAskedForAfterAResult()
    {
        Level(0);
        Assert.False(AdManager.IsShowingBannerAd());
        Do("slider 9", "wait 40");
        Assert.True(Shown("GameOverPopup"));
        Assert.Contains("ad: interstitial asked for, none loaded", Printed());
        Do("click homeBtn", "wait 0.1");
        Assert.True(AdManager.IsShowingBannerAd());
    }

    [Fact]
    public void FirstRunFlagIsSavedLikeTheOthers()
    {
        Start();
        Assert.True(GameManager.isFirstTimeRun());
        GameManager.setFirstTimeRun();
        Restart();
        Assert.False(GameManager.isFirstTimeRun());
    }
}
