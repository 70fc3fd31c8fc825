/*
 * Holds game-wide state in static fields shared across scenes and wraps PlayerPrefs for first run,
 * unlocked level, per-level stars, music and sound. Keys not yet saved read as 0. On a fresh
 * install this reports first run, level 0 unlocked, zero stars, and music and sound both on.
 */
using UnityEngine;

public static class GameManager
{
    public static bool isGameOver, isGamePause, isTrainStop, isGameCompleted, isFirstRightTurn, isSecondRightTurn, isThirdRightTurn, isFourthRightTurn, isFirstLeftTurn, isSecondLeftTurn, isThirdLeftTurn, isFourthLeftTurn;
    public static int speedLimit = 50, totalStation = 50, speed, levelNo, accuracy;
    public static string newStationName = string.Empty, fromStationName = string.Empty, toStationName = string.Empty, failReason = string.Empty, msgDisplay = string.Empty, totalTimeDisplay = string.Empty, gameURL="https://play.google.com/store/apps/details?id=com.example.trainsimulator";

    public static void setFirstTimeRun()
    {
        // Writes the flag only once, and later calls change nothing.
        if (isFirstTimeRun())
        {
            PlayerPrefs.SetInt("FirstTimeRun", 1);
        }
    }

    public static bool isFirstTimeRun()
    {
        if (PlayerPrefs.GetInt("FirstTimeRun") == 0)
            return true;
        return false;
    }

    public static void setLevelUnlocked(int val)
    {
        PlayerPrefs.SetInt("UnlockedLevel", val);
    }

    public static int getLevelUnlocked()
    {
        return PlayerPrefs.GetInt("UnlockedLevel");
    }

    public static void setStarCalculate(int lvlNo, int star)
    {
        // The key includes the level number, so level 3 is saved under "levelNo3totalStar".
        PlayerPrefs.SetInt("levelNo" + lvlNo + "totalStar", star);
    }

    public static int getStarCalculate(int lvlNo)
    {
        return PlayerPrefs.GetInt("levelNo" + lvlNo + "totalStar");
    }

    public static bool isMusicOnOff()
    {
        // Inverted flag: a stored 0, which is also the default, means on, and any other value
        // means off.
        if (PlayerPrefs.GetInt("MusicOnOff") == 0)
            return true;
        return false;
    }

    public static void setMusicOnOff(int val)
    {
        PlayerPrefs.SetInt("MusicOnOff", val);
    }

    public static bool isSoundOnOff()
    {
        // Uses the same inverted rule as music.
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
            return true;
        return false;
    }

    public static void setSoundOnOff(int val)
    {
        PlayerPrefs.SetInt("SoundOnOff", val);
    }
}
