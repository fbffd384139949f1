using System.Linq;
using UnityEngine;
using Xunit;

// The start, from the loading scene to play.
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
        // A new player starts on level 1 with 35 coins and no jewels.
        Assert.True(Play.Saw("[label] CoinLabel: 35"));
        Assert.True(Play.Saw("[label] JewelLabel: 0"));
        Assert.True(Play.Saw("[panel] opened WelcomePanel"));
        // The game stays paused until the welcome is closed.
        Assert.Equal(GameState.Pause, BCGameWorld.MyGameState);

        Play.Do("press WelcomePanel EnterButton");
        Assert.Equal(GameState.CoinGame, BCGameWorld.MyGameState);
        Assert.True(Play.Saw("[panel] closed WelcomePanel"));

        // A command short of its arguments, or with a word for a number, is reported and play goes on.
        Assert.True(Program.Command("tap 240"));
        Assert.True(Program.Command("wait soon"));
        Assert.True(Program.Command("press GamePanel"));
        Assert.Equal(3, Play.Output.Count(l => l.StartsWith("bad command: ")));
    }

    // On a platform with no ads (the editor) the game starts all the same.
    [Fact]
    public void TheGameStartsOnAPlatformWithoutAds()
    {
        Application.platform = RuntimePlatform.WindowsEditor;
        try
        {
            Play.Start();
        }
        finally
        {
            // Restored in finally so later tests run as Android; tests share this static because
            // the assembly turns off parallel runs.
            Application.platform = RuntimePlatform.Android;
        }
        Assert.DoesNotContain(Play.Output, l => l.StartsWith("Error"));
        Assert.True(Play.Saw("[panel] opened WelcomePanel"));
    }
}
