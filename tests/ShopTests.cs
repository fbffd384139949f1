/*
 * Checks the shop and the jewel panel through Play presses and direct Buy calls on
 * ShareShopManange. Jewel-priced items take from DataPlayer.Jewel and fill PlayerBag slots, or
 * show a refusal message when jewels are short. Money items only log a purchase request and an
 * unpaid failure; jewels arrive only when PurchasingManager.DeliverForTest delivers a product. The
 * jewel panel pauses the game, and only its EnterButton plays a Vungle video.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The shop, the jewel panel's video.
public class ShopTests
{
    [Fact]
    public void ShopSellsForJewelsRefusesWithoutAndMoneyIsAnsweredUnpaid()
    {
        Play.Begin();
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        // Item 4001 adds the jewels here. After BuyButton5 the balance is 0 and bag slot 0 holds
        // 1, so that item costs all ten.
        BCGameWorld.Instance.PlayerBagAddItem(4001, 10);
        Play.Do("press GamePanel ShopButton", "press Shop BuyButton5");
        Assert.Equal(0, data.Jewel);
        Assert.Equal(1, data.PlayerBag[0]);
        Assert.True(Play.Saw("[label] MessageLabel: You got 1 Penguin!"));
        Assert.True(Play.Saw("[label] NumbeLabel0: 1"));

        // With no jewels left, BuyButton6 is refused and bag slot 1 stays at 0.
        Play.Do("press Shop BuyButton6");
        Assert.Equal(0, data.PlayerBag[1]);
        Assert.True(Play.Saw("[label] MessageLabel: Not enough jewels."));

        // The wait gives the store's answer time to come back. The purchase fails unpaid, shows
        // the offline message and adds no jewels.
        Play.Do("press Shop BuyButton1", "wait 0.1");
        Assert.True(Play.Saw("[purchasing] purchase failed (unpaid): jewel_60"));
        Assert.True(Play.Saw("[label] MessageLabel: You are offline. Please try again later."));
        Assert.Equal(0, data.Jewel);
        Play.Do("press Shop XButton");
        Assert.Equal(GameState.CoinGame, BCGameWorld.MyGameState);
    }

    [Fact]
    public void JewelPanelsButtonAsksForTheVideoAndItsXDoesNot()
    {
        Play.Begin();
        // Played is read first so that only videos played by this test are counted.
        int played = Vungle.Played;
        Play.Do("press GamePanel jewelButton");
        Assert.True(Play.Saw("[panel] opened JewelPanel(Clone)"));
        Assert.Equal(GameState.Pause, BCGameWorld.MyGameState);
        Play.Do("press JewelPanel EnterButton");
        Assert.Equal(played + 1, Vungle.Played);
        Assert.Equal(GameState.CoinGame, BCGameWorld.MyGameState);
        // Closing with XButton leaves the video count unchanged and clears OnUIEvent.
        Play.Do("press GamePanel jewelButton", "press JewelPanel XButton");
        Assert.Equal(played + 1, Vungle.Played);
        Assert.False(UIManager.OnUIEvent);
    }

    [Fact]
    public void JewelPriceIsCheckedToTheJewelAndCoinItemsPayCoins()
    {
        Play.Begin();
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        BCGameWorld.Instance.PlayerBagAddItem(4001, 9);
        // With 9 jewels, Buy(13, 2) changes nothing. At 10 it takes all ten and adds 100 coins (35
        // to 135), so the price is exactly 10 and an equal balance is enough.
        BCGameWorld.ShareShopManange.Buy(13, 2);
        Assert.Equal(9, data.Jewel);
        Assert.Equal(35, BCGameWorld.Instance.PlayerCoin);
        BCGameWorld.Instance.PlayerBagAddItem(4001, 1);
        BCGameWorld.ShareShopManange.Buy(13, 2);
        Assert.Equal(0, data.Jewel);
        Assert.Equal(135, BCGameWorld.Instance.PlayerCoin);
    }

    [Fact]
    public void MoneyPurchaseIsOneAtATimeUnpaidUnlessATestDeliversIt()
    {
        Play.Begin();
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        int before = Play.Output.Count;
        BCGameWorld.ShareShopManange.Buy(2, 1);
        // Both requests come within one frame. Only one "purchase asked" line appears, so a second
        // request is not made while one is pending.
        BCGameWorld.ShareShopManange.Buy(3, 1);
        Play.Do("wait 1");
        Assert.Single(Play.Since(before), l => l.StartsWith("[purchasing] purchase asked"));
        Assert.Contains("[purchasing] purchase failed (unpaid): jewel_330", Play.Since(before));
        Assert.Equal(0, data.Jewel);

        // Only the store's delivery pays: the jewels come, with the thanks.
        Assert.Equal(PurchaseProcessingResult.Complete, PurchasingManager.Current.DeliverForTest("jewel_800"));
        // Delivery from zero jewels gives exactly 800, and the thanks message is set at the same
        // time.
        Assert.Equal(800, data.Jewel);
        Assert.Equal("Jewels bought. Thank you!", MessagePanelScript.Instance.MessageLabel.text);
    }
}
