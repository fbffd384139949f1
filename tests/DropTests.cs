/*
 * Drives the coin pusher's main loop through taps, Basket.Catch and Drop. Drop spawns an object
 * from the factory either above the basket's mouth or beside the basket below the table. Things
 * lists the active objects under CoinRoot, so a test can diff the table before and after an
 * action. Once Begin registers Seen, the static seen list records the watched UI effects in order.
 * The tests set BCGameWorld counters and chances such as DropFor2Coin, GotDropCoinNum and
 * FallDropCoinNum to force each case. They then check coins, experience, levels, combos and what
 * comes back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A tap drops a coin; the pusher and the basket; what the basket catches pays; what misses is lost.
public class DropTests
{
    static BCGameWorld World { get { return BCGameWorld.Instance; } }
    static DataPlayer Data { get { return BCGameWorld.Instance.GetDataPlayer; } }

    static List<string> seen = new List<string>();
    /// <summary>
    /// ShowComBo is recorded with its number, as "ShowComBo 3", so the combo level can be checked;
    /// other effects are recorded by name only.
    /// </summary>
    static void Seen(UIEventType type, UIEventParam param) { seen.Add(type == UIEventType.ShowComBo ? type + " " + param.Num : type.ToString()); }

    // Starts play and listens to the effects the game shows for catches, combos and lost things.
    static void Begin()
    {
        Play.Begin();
        seen.Clear();
        foreach (UIEventType t in new[] { UIEventType.ShowComBo, UIEventType.ShowDropTwoCoin, UIEventType.ShowGotLostCoin, UIEventType.ShowGotLostCollection })
            UIManager.RegisterUIEventHander(t, Seen);
    }

    // The things on the table (and falling): coins, items and collections under CoinRoot.
    static List<BCGameObj> Things()
    {
        // Only active objects count: caught and lost objects are expected to be deactivated, so
        // they drop out of the list.
        return World.CoinRoot.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<BCGameObj>()).ToList();
    }

    // Lets an object of the id fall from just above the basket's mouth, or beside the basket below the table.
    static GameObject Drop(int id, bool intoBasket)
    {
        // The drop_trigger child moves with the basket as it slides, so its position is read
        // afresh for every drop.
        Vector3 mouth = World.GameBasket.GetComponentInChildren<drop_trigger>().transform.position;
        // A miss goes to the side away from the basket. With the mouth at x 3, it lands at (-9,
        // -5.5, -14).
        Vector3 at = intoBasket ? mouth + Vector3.up * 1.5f : new Vector3(mouth.x > 0 ? -9 : 9, -5.5f, -14);
        GameObject go = BCGameWorld.ShareBCObjManger.BCGameObjFactory(id, at, Vector3.zero, Vector3.zero);
        // The half second gives the object time to fall and be caught or lost before anything is
        // asserted.
        Play.Do("wait 0.5");
        return go;
    }

    [Fact]
    public void ATapDropsACoinWhereTappedForACoinAndARegisteredCoin()
    {
        Begin();
        // A tap is expected to spend one from both Coin and CoinUsed, the registered coins.
        int coin = Data.Coin, registered = Data.CoinUsed;
        List<BCGameObj> before = Things();
        Play.Do("tap 240 500");
        Assert.Equal(coin - 1, Data.Coin);
        Assert.Equal(registered - 1, Data.CoinUsed);
        Assert.Contains("[label] CoinLabel: " + (coin - 1), Play.Output);
        // Single requires that the tap made exactly one new object.
        BCGameObj coinMade = Things().Except(before).Single();
        Vector3 at = coinMade.transform.position;
        // The tap at screen point (240, 500) must put the coin near x 0 and z 12, at height 10.5
        // or more. The position is printed if this fails.
        Assert.True(Mathf.Abs(at.x) < 0.1f && at.y >= 10.5f && Mathf.Abs(at.z - 12) < 0.2f, at.ToString());

        // The jewel (4001) has no object of its own: asked for one, the factory makes none and leaves the coin as it was.
        Assert.Null(BCGameWorld.ShareBCObjManger.BCGameObjFactory(4001, at, Vector3.zero, Vector3.zero));
        Assert.Equal(1001, coinMade.ID);
    }

    [Fact]
    public void ThePusherSweepsTheBasketSlidesAndATapPushesACoinOverTheEdge()
    {
        Begin();
        // front starts at 100 so the first Min takes the pusher's real z. left and right start at
        // 0, so each side only records positions past the centre.
        float back = 0, front = 100, left = 0, right = 0;
        Play.Do("tap 240 500");
        // 250 waits of 0.02 s give 5 s of play. In that time the pusher must reach about z 15 and
        // z 5, and the basket must pass x 5 and x -5.
        for (int i = 0; i < 250; i++)
        {
            Play.Do("wait 0.02");
            back = Mathf.Max(back, World.GameTongue.position.z);
            front = Mathf.Min(front, World.GameTongue.position.z);
            left = Mathf.Max(left, World.GameBasket.position.x);
            right = Mathf.Min(right, World.GameBasket.position.x);
        }
        // At least one coin, caught or lost, must have left the table.
        Assert.True(World.GotDropCoinNum + World.FallDropCoinNum > 0);
        Assert.InRange(back, 14.9f, 15.2f);
        Assert.InRange(front, 4.8f, 5.1f);
        Assert.True(left > 5 && right < -5, left + " " + right);
    }

    [Fact]
    public void ACoinFallingIntoTheBasketPaysACoinExpAndAchievementProgress()
    {
        Begin();
        // A negative chance rules out doubling, so the catch pays exactly one coin.
        World.DropFor2Coin = -1;
        int coin = Data.Coin, exp = Data.Exp, got = World.GotDropCoinNum, progress = Data.AchievementPross[0];
        GameObject caught = Drop(1001, true);
        Assert.Equal(coin + 1, Data.Coin);
        Assert.Equal(exp + 1, Data.Exp);
        Assert.Equal(got + 1, World.GotDropCoinNum);
        Assert.Equal(progress + 1, Data.AchievementPross[0]);
        Assert.False(caught.activeSelf);
        Assert.Contains("[label] CoinLabel: " + (coin + 1), Play.Output);
        // The expected fill is how far the new exp lies from LevelUpDic[1].Exp to
        // LevelUpDic[2].Exp. For example, 0 and 10 with exp 4 give (5 − 0) / 10 = 0.5.
        float bar = (exp + 1f - World.LevelUpDic[1].Exp) / (World.LevelUpDic[2].Exp - World.LevelUpDic[1].Exp);
        Assert.Equal(bar, World.LevelFilledSprite.fillAmount, 4);
    }

    [Fact]
    public void ACoinMissingTheBasketIsLostUnpaid()
    {
        Begin();
        int coin = Data.Coin;
        // Drop lets it fall on the basket's other side, where the miss is shown.
        float side = World.GameBasket.GetComponentInChildren<drop_trigger>().transform.position.x > 0 ? -270f : 270f;
        GameObject lost = Drop(1001, false);
        // The ComBoFail effect must sit at x 270 or -270, on the side where the coin fell.
        Assert.Equal(side, GameObject.Find("ComBoFail(Clone)").transform.localPosition.x);
        Assert.Equal(1, World.FallDropCoinNum);
        Assert.Equal(0, World.GotDropCoinNum);
        Assert.Equal(coin, Data.Coin);
        Assert.False(lost.activeSelf);
    }

    [Fact]
    public void TheTapIsRefusedWithoutARegisteredCoinAndWhileAPanelIsOpen()
    {
        Begin();
        int coin = Data.Coin, things = Things().Count;
        // With no registered coins, the tap must spend nothing.
        Data.CoinUsed = 0;
        Play.Do("tap 240 500");
        Assert.Equal(coin, Data.Coin);
        Data.CoinUsed = 5;
        // CoinUsed is restored, so only the open Items panel can be what refuses the tap.
        Play.Do("press GamePanel ItemButton", "tap 240 500");
        Assert.True(UIManager.OnUIEvent);
        Assert.Equal(coin, Data.Coin);
        // The refused tap must also add nothing to the table.
        Assert.Equal(things, Things().Count);
    }

    [Fact]
    public void CatchesAreDoubledByDropFor2CoinAndTheLevelRisesAtTheConfigsExp()
    {
        Begin();
        int coin = Data.Coin;
        // A chance of 100 doubles every catch: one 1001 pays 2 and raises ShowDropTwoCoin.
        World.DropFor2Coin = 100;
        Basket.Catch(1001);
        Assert.Equal(coin + 2, Data.Coin);
        Assert.Equal(new[] { "ShowDropTwoCoin" }, seen);
        World.DropFor2Coin = -1;
        // Exp is set two short of level 2. The first catch (+1) stays at level 1 and the second
        // reaches the threshold.
        Data.Exp = World.LevelUpDic[2].Exp - 2;
        Basket.Catch(1001);
        Assert.Equal(coin + 3, Data.Coin);
        Assert.Equal(1, Data.Level);
        Basket.Catch(1001);
        Assert.Equal(2, Data.Level);
        Assert.Contains("[label] LevelLabel: LV2", Play.Output);
        // Landing exactly on level 2's threshold leaves the bar empty.
        Assert.Equal(0f, World.LevelFilledSprite.fillAmount);
        // seen still holds only ShowDropTwoCoin, because the level-up and the later catches raised
        // none of the watched effects.
        Assert.Single(seen);

        // A level's row that unlocks things without a special reward still lists them.
        LevelUPReward row = new LevelUPReward(new LevelJson { Level = 9, Reward = "2012;1@100", Special = "", Unlock = "3;4", CoinDrop = "0@100" });
        Assert.Equal(new[] { 3, 4 }, row.UnlockList);
    }

    [Fact]
    public void CombosRiseByComboStandardArrayAndPayTheirReward()
    {
        Begin();
        // Only these catches count: the basket is put away, as the level-up rewards may push table coins over.
        World.SetSceneBasketState(false);
        // Each round of catches is followed by a 0.6 s wait, which is longer than this 0.5, before
        // its combo is checked.
        World.DeltaTime = 0.5f;
        foreach (int catches in new[] { 2, 3, 5, 8, 12, 16 })
        {
            seen.Clear();
            for (int i = 0; i < catches; i++) Basket.Catch(1001);
            int things = Things().Count;
            Play.Do("wait 0.6");
            // The expected level is one more than the last index of ComboStandardArray at or under
            // the catch count. With {3, 5, 8}, 5 catches give index 1, so level 2. Two catches
            // give -1, so level 0 and no combo.
            int level = System.Array.FindLastIndex(World.ComboStandardArray, n => n <= catches) + 1;
            Assert.Equal(level == 0 ? new string[0] : new[] { "ShowComBo " + level }, seen.Where(s => s.StartsWith("ShowComBo")));
            // A combo must add objects to the table, while no combo leaves the count as it was.
            Assert.True(level == 0 ? Things().Count == things : Things().Count > things, catches + " caught");
        }
    }

    [Fact]
    public void EveryThirtyCaughtDropACollectionAndEveryThirtyLostTurnATableCoinIntoAnItem()
    {
        Begin();
        int collections = BCGameWorld.ShareBCObjManger.CollectionList.Count;
        // The 30th catch resets the counter to 0 and adds one collection to CollectionList.
        World.GotDropCoinNum = 29;
        Basket.Catch(1001);
        Assert.Equal(0, World.GotDropCoinNum);
        Assert.Equal(collections + 1, BCGameWorld.ShareBCObjManger.CollectionList.Count);

        int items = Things().Count(t => t.Type == (int)BCGameObjectType.Item);
        World.FallDropCoinNum = 29;
        // Likewise, the 30th miss resets FallDropCoinNum and turns one table coin into an item.
        Drop(1001, false);
        Assert.Equal(0, World.FallDropCoinNum);
        Assert.Equal(items + 1, Things().Count(t => t.Type == (int)BCGameObjectType.Item));
    }

    [Fact]
    public void LostItemsAndCollectionsComeBackByTheCollectionLevelsChance()
    {
        Begin();
        // Before the chances are raised, a lost item 2015 does not come back.
        Drop(2015, false);
        Assert.DoesNotContain(Things(), t => t.ID == 2015);
        // Both chances at 100 make sure that the lost item and the lost collection both return.
        World.SpecialCoinFallForNewOne = 100;
        World.CollectionFallForNewOne = 100;
        Drop(2015, false);
        Drop(3002, false);
        Assert.Equal(new[] { "ShowGotLostCoin", "ShowGotLostCollection" }, seen);
        // Returned objects come back above height 5, over the table.
        Assert.Contains(Things(), t => t.ID == 2015 && t.transform.position.y > 5);
        Assert.Contains(Things(), t => t.ID == 3002 && t.transform.position.y > 5);
    }
}
