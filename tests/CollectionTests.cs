/*
 * Catches Peanut collections (3001) through Basket.Catch. It checks their count in
 * CollectionNum[0], the Items panel's labels and slider, and DropFor2Coin, which the tests expect
 * to be 2 per collection level. Selling through the panel pays 10 coins and is expected to refuse
 * the last one.
 */
using UnityEngine;
using Xunit;

// Collections: the first find, counts and levels with their effects, the Items panel and selling.
public class CollectionTests
{
    [Fact]
    public void FirstFindShowsItsEffectIsSetAndTheItemsPanelSellsAllButTheLast()
    {
        Play.Begin();
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        Basket.Catch(3001);
        Assert.True(Play.Saw("[label] NameLabel: Peanut"));
        Assert.Equal(1, data.CollectionNum[0]);
        // Peanut at LV1: 2% double coins.
        Assert.Equal(2f, BCGameWorld.Instance.DropFor2Coin);
        Basket.Catch(3001);

        // n marks the output so far, so Since(n) holds only the labels the panel prints.
        int n = Play.Output.Count;
        Play.Do("press GamePanel ItemButton");
        Assert.Contains("[label] NumLabelArray0: 2", Play.Since(n));
        Assert.Contains("[label] LevelLabel: LV1", Play.Since(n));
        Assert.Contains("[label] UnLockDesLabel: Chance of double coins: 2%", Play.Since(n));
        // The slider shows the count of 2 against 5, the next level's threshold.
        Assert.Equal(2f / 5f, GameObject.Find("Item(Clone)").GetComponent<ItemPanelScript>().ItemSlider.sliderValue);

        int coin = data.Coin;
        Play.Do("press Item SellButton");
        Assert.Equal(coin + 10, data.Coin);
        Assert.Equal(1, data.CollectionNum[0]);
        Assert.True(Play.Saw("[label] NumLabelArray0: 1"));
        Play.Do("press Item SellButton");
        Assert.Equal(coin + 10, data.Coin);
        Assert.Equal(1, data.CollectionNum[0]);
    }

    [Fact]
    public void LevelsRiseAt5_15_35_75AndFallBackWhenSoldUnder()
    {
        Play.Begin();
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        BCGameWorld world = BCGameWorld.Instance;
        int level = 1;
        foreach (int num in new[] { 5, 15, 35, 75 })
        {
            // The count is set two under each threshold. For 5: it starts at 3, the first catch
            // makes 4 and stays at LV1 with 2%, and the second makes 5 and reaches LV2 with 4%.
            data.CollectionNum[0] = num - 2;
            Basket.Catch(3001);
            Assert.Equal(2f * level, world.DropFor2Coin);
            Basket.Catch(3001);
            level++;
            Assert.Equal(2f * level, world.DropFor2Coin);
        }
        // One sale takes 75 to 74, under the last threshold, so level 5 (10%) falls back to level
        // 4 (8%).
        Play.Do("press GamePanel ItemButton", "press Item SellButton");
        Assert.Equal(74, data.CollectionNum[0]);
        Assert.Equal(8f, world.DropFor2Coin);
    }
}
