using UnityEngine;
using Xunit;

// J1: the start, from the loading scene to play.
public class StartTests
{
    [Fact]
    public void LoadingGivesWayToTheGameWithItsLabelsAndTheWelcomeStartsPlay()
    {
        Play.Start();
        Assert.True(Play.Saw("[scene] loading"));
        Assert.True(Play.Saw("[scene] game"));
        Assert.Null(GameObject.FindGameObjectWithTag("LoadingUI"));
        Assert.True(Play.Saw("[label] LevelLabel: LV1"));
        Assert.True(Play.Saw("[label] CoinLabel: 35"));
        Assert.True(Play.Saw("[label] JewelLabel: 0"));
        Assert.True(Play.Saw("[panel] opened WelcomePanel"));
        Assert.Equal(GameState.Pause, BCGameWorld.MyGameState);

        Play.Do("press WelcomePanel EnterButton");
        Assert.Equal(GameState.CoinGame, BCGameWorld.MyGameState);
        Assert.True(Play.Saw("[panel] closed WelcomePanel"));
    }
}
