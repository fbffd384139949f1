using System.Linq;
using UnityEngine;
using Xunit;

// The spider.
public class SpiderTests
{
    /// <summary>
    /// Positions match within 0.01 units, so small float drift after a move still counts as
    /// arrival.
    /// </summary>
    static bool Near(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.01f; }

    [Fact]
    public void TheSpiderGoesToATapOnTheTableCatchesACoinCarriesItToTheBasketAndDropsItWhenTapped()
    {
        Play.Begin();
        BCGameWorld world = BCGameWorld.Instance;
        spider_control spider = world.SpiderControl;
        world.SpecialCoinAction((int)BCGameObjMapping.Penguin);
        Play.Do("wait 1.4");
        // 1.4 seconds after the Penguin, the spider has come down to FristPos and waits there for
        // a tap.
        Assert.True(Near(spider.FristPos, spider.transform.position));

        // A tap on the table (the Desk) at a coin: the spider goes there, down, and up with it.
        Transform coin = world.CoinRoot.transform.Cast<Transform>()
            .Where(t => t.gameObject.activeSelf && t.position.y < 0.5f && t.position.z > -6 && t.position.z < 0)
            .OrderBy(t => Mathf.Abs(t.position.x)).First();
        Play.Do(Aim.Tap(coin.position));
        // CanSpiderMove is false right after the tap, before the spider has moved.
        Assert.False(world.CanSpiderMove);
        // Polls at most 60 times 0.1 seconds, 6 seconds in all, until SpiderTouchObj shows that
        // the spider is back over the basket with its catch.
        for (int i = 0; i < 60 && !spider.SpiderTouchObj.activeSelf; i++) Play.Do("wait 0.1");
        Transform caught = spider.catchedTransform;
        Assert.True(spider.catchedSomething);
        Assert.Equal("Coin", caught.tag);
        Assert.True(Near(spider.BasketPos, spider.transform.position));
        // The coin is parented to the spider, so it moves with it.
        Assert.Equal(spider.transform, caught.parent);

        // A tap on it over the basket lets the coin fall; the spider climbs away.
        Play.Do(Aim.Tap(spider.SpiderTouchObj.transform.position));
        // The drop unparents the coin and turns it non-kinematic, so physics takes over from the
        // spider.
        Assert.Null(caught.parent);
        Assert.False(caught.GetComponent<Rigidbody>().isKinematic);
        Play.Do("wait 1.2");
        // In 1.2 seconds the coin falls more than 3 units below the basket.
        Assert.True(caught.position.y < spider.BasketPos.y - 3f);
        Assert.False(spider.SpiderTouchObj.activeSelf);
        Assert.True(spider.transform.position.y > spider.BasketPos.y);
    }

    // A Penguin while the spider is out brings it down again once it has dropped; after that drop it leaves.
    [Fact]
    public void ASecondPenguinBringsTheSpiderBackAfterItsDrop()
    {
        Play.Begin();
        BCGameWorld world = BCGameWorld.Instance;
        spider_control spider = world.SpiderControl;
        world.SpecialCoinAction((int)BCGameObjMapping.Penguin);
        world.SpecialCoinAction((int)BCGameObjMapping.Penguin);
        Play.Do("wait 1");
        spider.DropCoin();
        Play.Do("wait 2.1");
        Assert.True(Near(spider.FristPos, spider.transform.position));
        // Two spider sounds, one for each descent.
        Assert.Equal(2, Play.Output.Count(l => l == "[sound] Spider"));
        spider.DropCoin();
        Play.Do("wait 1.6");
        // After the second drop no Penguin is left, so it stops at BasketUp rather than FristPos.
        Assert.True(Near(spider.BasketUp, spider.transform.position));
    }

    // The Trinket: by its chance (OtherSpider, in percent) a spider comes once more, and a second spider is shown.
    [Fact]
    public void TheTrinketsChanceBringsTheSpiderASecondTime()
    {
        Play.Begin();
        BCGameWorld world = BCGameWorld.Instance;
        // 100 percent makes the second visit certain.
        world.OtherSpider = 100;
        world.SpecialCoinAction((int)BCGameObjMapping.Penguin);
        // The second spider is created in the same call, before any wait.
        Assert.NotNull(GameObject.Find("OtherSpider(Clone)"));
        Play.Do("wait 1");
        world.SpiderControl.DropCoin();
        Play.Do("wait 2.1");
        Assert.Equal(2, Play.Output.Count(l => l == "[sound] Spider"));
    }
}
