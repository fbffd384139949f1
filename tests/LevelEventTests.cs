/*
 * Switches to the sea floor and then to the south pole, setting SceneTime to 26 after each change
 * to pass the 25 s mark. It counts the SeaShake and PlayGuessGame events raised. The sea floor
 * must shake once, and not again a second later. It must also release seven PaoPao bubbles that
 * rise more than 2 units in a second. The south pole must call the guess game once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The sea floor's and the south pole's special events, once a scene has lasted 25 s.
public class LevelEventTests
{
    [Fact]
    public void SeaFloorsEventShakesAndItsBubblesFlySouthPolesCallsTheGuessGame()
    {
        Play.Begin();
        int shake = 0, guess = 0;
        UIManager.RegisterUIEventHander(UIEventType.SeaShake, (t, p) => shake++);
        UIManager.RegisterUIEventHander(UIEventType.PlayGuessGame, (t, p) => guess++);
        // start marks the output, so errors are looked for only from the scene changes on.
        int start = Play.Output.Count;

        BCGameWorld.Instance.ChangeScene((int)SceneType.SeaFloor, false);
        BCGameWorld.Instance.GetDataPlayer.SceneTime = 26;
        Play.Do("wait 0.1");
        Assert.Equal(1, shake);
        PaoPao[] bubbles = Engine.SceneObjects().Select(g => g.GetComponent<PaoPao>()).Where(b => b != null).ToArray();
        Assert.Equal(7, bubbles.Length);
        // The first bubble's height is sampled so that the second check can show it rising.
        float y = bubbles[0].transform.position.y;
        Play.Do("wait 1");
        Assert.True(bubbles[0].transform.position.y > y + 2);
        Assert.Equal(1, shake);

        BCGameWorld.Instance.ChangeScene((int)SceneType.SouthPole, false);
        BCGameWorld.Instance.GetDataPlayer.SceneTime = 26;
        Play.Do("wait 0.1");
        Assert.Equal(1, guess);
        // Both levels' InitializeLevel set their animation states without a fault.
        Assert.DoesNotContain(Play.Since(start), l => l.StartsWith("Error"));
    }
}
