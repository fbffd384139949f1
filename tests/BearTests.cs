/*
 * Builds a bear by hand: a 4×2×4 box at height 8 with 3 blood and a coin value of 5. It also gets
 * an HP bar whose HP2 child starts 100 wide. The game's 1001 coins are then dropped on it. One
 * coin must take one blood and shrink the bar to two thirds of its width. Two more must bring
 * blood to 0 and the bar to 0.01 wide, and five 1001 coins must appear above height 12.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A bear, placed as its host would (nothing in the game creates one), hit by the game's coins.
public class BearTests
{
    [Fact]
    public void CoinsShrinkTheBearsHPBarAndTheKilledBearDropsItsCoins()
    {
        Play.Begin();
        GameObject go = new GameObject("Bear");
        go.transform.position = new Vector3(0, 8, 0);
        go.AddComponent<BoxCollider>().size = new Vector3(4, 2, 4);
        Bear bear = go.AddComponent<Bear>();
        // Blood is set before SetHPMax reads it below, so the bar's Max comes out as 3.
        bear.Blood = 3;
        go.AddComponent<BCBear>().Value = 5;
        GameObject hp = new GameObject("BearHP");
        GameObject bar = new GameObject("HP2");
        bar.transform.SetParent(hp.transform, false);
        // The bar's x scale acts as a percentage of blood left: after one hit, 2 of 3 gives 66.67.
        bar.transform.localScale = new Vector3(100, 10, 1);
        bar.AddComponent<UISlicedSprite>();
        BCHP hpBar = hp.AddComponent<BCHP>();
        hpBar.HP2 = bar;
        hpBar.SetHPMax(bear.Blood);
        bear.AddHP(hp);
        Assert.Equal(3, hpBar.Max);

        // With no velocity, the coin falls 2 units onto the bear's top.
        BCGameWorld.Instance.AddCoin(1001, new Vector3(0, 10, 0), Vector3.zero);
        Play.Do("wait 1");
        Assert.Equal(2, bear.CurrentBlood);
        Assert.Equal(66.67f, bar.transform.localScale.x, 2);

        BCGameWorld.Instance.AddCoin(1001, new Vector3(-1.4f, 10, -1.4f), Vector3.zero);
        BCGameWorld.Instance.AddCoin(1001, new Vector3(1.4f, 10, 1.4f), Vector3.zero);
        // Frames are stepped until the bar is 1 wide or less, with a cap of 100 frames in case
        // neither coin hits.
        for (int i = 0; i < 100 && bar.transform.localScale.x > 1; i++) Engine.Frame(Program.FrameTime);
        Assert.Equal(0, bear.CurrentBlood);
        // At 0 blood the bar is expected to stay 0.01 wide rather than 0.
        Assert.Equal(0.01f, bar.transform.localScale.x, 3);
        // Its coins are the game's coins, dropped above it.
        Assert.Equal(5, BCGameWorld.Instance.CoinRoot.GetComponentsInChildren<BCCoin>().Count(c => c.transform.position.y > 12 && c.ID == 1001));
    }
}
