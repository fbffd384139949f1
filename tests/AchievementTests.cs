/*
 * Two xUnit facts check achievement progress and claims through the game's own flow. Each begins
 * with Play.Begin and feeds catches through Basket.Catch, which queues an object from the game's
 * factory on the drop queue and waits one 0.02 s frame. It then presses buttons by panel and name
 * and reads the logged label and sprite lines. Every per-achievement array here is indexed by the
 * AchievementType value less one, the same number that ends the slot's button name.
 */
using UnityEngine;
using Xunit;

// Achievements: progress from catches; a claim pays and moves along the chain, or completes it.
public class AchievementTests
{
    [Fact]
    public void CatchesCountAndAClaimPaysAndShowsTheNextOfTheChain()
    {
        Play.Begin();
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        int collector = (int)AchievementType.Collecton - 1;
        // Five catches, one frame each, of ids 3001 to 3005.
        for (int id = 3001; id <= 3005; id++) Basket.Catch(id);
        Assert.Equal(5, data.AchievementPross[collector]);

        Play.Do("press GamePanel AchievementButton");
        Assert.True(Play.Saw("[label] TitleLabel: Collector 1"));
        Assert.True(Play.Saw("[label] ProgressLabel: 5/5"));
        int spiders = data.PlayerBag[0];
        // The output length before the claim, so that Play.Since(n) looks only at what the claim
        // logs.
        int n = Play.Output.Count;
        Play.Do("press Achievement Achievement" + collector);
        // Collector 1 pays a Penguin (the spider, the bag's first slot) and Collector 2 follows.
        Assert.Equal(spiders + 1, data.PlayerBag[0]);
        Assert.Contains("[label] TitleLabel: Collector 2", Play.Since(n));
        Assert.Contains("[label] ProgressLabel: 5/20", Play.Since(n));
        Assert.False(data.GetCurrentAchievementReward[collector]);
    }

    [Fact]
    public void ClaimingTheLastOfAChainCompletesItAndItCountsNoMore()
    {
        Play.Begin();
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        int coin = (int)AchievementType.Coin - 1;
        // Coin Catcher 3 (NextID 0), one coin short of its 1000.
        data.CurrentAchievementID[coin] = 15;
        // At 999, the catch of 1001 brings progress to 1000 and sets the claim flag checked next.
        data.AchievementPross[coin] = 999;
        Basket.Catch(1001);
        Assert.True(data.GetCurrentAchievementReward[coin]);
        // The popup: the achievement's name, its reward's number and icon.
        Assert.True(Play.Saw("[label] NameLabel: Coin Catcher 3"));
        Assert.True(Play.Saw("[label] NumLabel: x2"));
        Assert.True(Play.Saw("[sprite] ICONSprite: Icon_Jewel"));

        Play.Do("press GamePanel AchievementButton");
        int jewel = data.Jewel;
        Play.Do("press Achievement Achievement" + coin);
        Assert.Equal(jewel + 2, data.Jewel);
        Assert.True(data.AchievementComplete[coin]);
        AchievementSlot slot = GameObject.Find("Achievement" + coin).GetComponent<AchievementSlot>();
        Assert.True(slot.CompleteObj.activeSelf);
        Assert.False(slot.ClaimObj.activeSelf);
        // Pressing a completed slot again pays nothing, so Jewel stays at jewel + 2.
        Play.Do("press Achievement Achievement" + coin);
        Assert.Equal(jewel + 2, data.Jewel);

        Play.Do("press Achievement XButton");
        // A catch after the chain completes leaves progress at 1000.
        Basket.Catch(1001);
        Assert.Equal(1000, data.AchievementPross[coin]);
    }
}
