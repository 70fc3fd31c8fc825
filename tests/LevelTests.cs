using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
    [Fact]
    public void EachLevelCanBeDrivenToItsEnd()
    {
        for (int levelNo = 0; levelNo < 5; levelNo++)
        {
            Level(levelNo);
            DriveAll();
            Assert.True(GameObject.Find("CompletePopup") != null, "level" + levelNo + " " + Train + " " + GameManager.failReason);
        }
    }
}
