using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// What a special item does when it reaches BCGameWorld.SpecialCoinAction; MiniItween, which moves them.
public class SpecialTests
{
    static BCGameWorld World { get { return BCGameWorld.Instance; } }

    // The things on the table: coins, items and collections under CoinRoot.
    static List<BCGameObj> Things()
    {
        // Inactive children are left out, so something hidden rather than destroyed is not
        // counted.
        return World.CoinRoot.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<BCGameObj>()).ToList();
    }

    /// <summary>
    /// Except compares by reference, so only objects that were not on the table before count as
    /// new.
    /// </summary>
    static List<BCGameObj> NewSince(List<BCGameObj> before) { return Things().Except(before).ToList(); }

    static bool Near(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.01f; }

    // A paw's turn about the up axis, in degrees from -180 to 180.
    static float Turn(GameObject paw)
    {
        float y = paw.transform.eulerAngles.y;
        // eulerAngles.y runs from 0 to 360; 325 becomes -35.
        return y > 180f ? y - 360f : y;
    }

    static float FromExplosion(BCGameObj c)
    {
        Vector3 d = c.transform.position - World.ExplosionPos;
        // Distance on the table plane; height is ignored.
        return Mathf.Sqrt(d.x * d.x + d.z * d.z);
    }

    static int turnGames;
    static void OnTurnGame(UIEventType type, UIEventParam param) { turnGames++; }

    // BigCoin, caught by the basket: a x10 coin falls at the back.
    [Fact]
    public void AnItemCaughtByTheBasketDoesItsAction()
    {
        Play.Begin();
        List<BCGameObj> before = Things();
        // Placed 0.5 above the basket with no speed, so it drops straight in.
        World.AddCoin(2021, World.GameBasket.position + Vector3.up * 0.5f, Vector3.zero);
        Play.Do("wait 0.2");
        Assert.True(Play.Saw("[sound] BigCoin"));
        // Exactly one new thing, and it is the x10 coin 1005.
        Assert.Equal(1005, NewSince(before).Single().ID);
    }

    // The Snake's pyramid is followed through in SceneTests.
    [Theory]
    [InlineData(2008, "Volcano")]
    [InlineData(2009, "Tomb")]
    [InlineData(2010, "RedLotus")]
    public void SceneItemsChangeToTheirScene(int id, string scene)
    {
        Play.Begin();
        World.SpecialCoinAction(id);
        Play.Do("wait 0.6");
        Assert.Equal(scene + "Main(Clone)", World.GameMainScene.Cast<Transform>().Single().name);
    }

    // The Penguin's spider is followed through in SpiderTests, the BigCoin above.
    [Theory]
    [InlineData(2012)]
    [InlineData(2013)]
    [InlineData(2014)]
    [InlineData(2015)]
    [InlineData(2016)]
    [InlineData(2017)]
    [InlineData(2018)]
    [InlineData(2019)]
    [InlineData(2020)]
    [InlineData(2022)]
    [InlineData(2023)]
    public void EachItemDoesItsAction(int id)
    {
        Play.Begin();
        BCGameWorld world = World;
        UIManager.RegisterUIEventHander(UIEventType.PlayTurnGame, OnTurnGame);
        int turns = turnGames;
        List<BCGameObj> before = Things();
        // Two units inside ForceRadius, so coins right at the edge are not required to move.
        List<BCGameObj> near = before.Where(c => FromExplosion(c) < world.ForceRadius - 2).ToList();
        Dictionary<BCGameObj, Vector3> speeds = near.ToDictionary(c => c, c => c.GetComponent<Rigidbody>().velocity);
        // Both start at the tongue's z; reach only ever goes down.
        float tongue = world.GameTongue.position.z, reach = tongue;
        // For the tornado: a loose coin in the air in its sphere, beside the packed ones.
        BCGameObj loose = null;
        if (id == 2017)
        {
            // In the air at height 4, away from the packed coins.
            world.AddCoin(1001, new Vector3(6, 4, -4), Vector3.zero);
            loose = NewSince(before).Single();
        }

        // Fury comes while the tongue pushes between z 9 and 11; it waits for the tongue to be back.
        while (id == 2016 && !(world.TongueState && world.GameTongue.position.z > 9 && world.GameTongue.position.z < 11)) Play.Do("wait 0.02");
        // Lightning while the big coin is on throws nothing; the lightning after it still throws.
        if (id == 2018)
        {
            // Only the first call runs with the big coin on; the second, below, runs with it off.
            world.IsBigCoin = true;
            world.SpecialCoinAction(id);
            world.IsBigCoin = false;
        }
        world.SpecialCoinAction(id);
        switch (id)
        {
            case 2012:
                // Tree: rises out of the table.
                Play.Do("wait 2.1");
                Assert.True(world.GameTree.activeSelf);
                Assert.True(Near(new Vector3(0, 2.5f, -7), world.GameTree.transform.position));
                break;
            case 2013:
                // LightningSpeed: the tongue moves at TongueAcc instead of TongueSpeed.
                Play.Do("wait 0.2");
                // For 0.2 s at TongueAcc per second, within 5%.
                Assert.InRange(world.GameTongue.position.z - tongue, world.TongueAcc * 0.19f, world.TongueAcc * 0.21f);
                break;
            case 2014:
            case 2023:
                // Strech and SuperTongue: the next push reaches TongueLong or SuperTongueSide instead of TongueBackward;
                // the super tongue rains six rows of five coins before it.
                for (int i = 0; i < (id == 2014 ? 210 : 270); i++)
                {
                    Play.Do("wait 0.02");
                    reach = Mathf.Min(reach, world.GameTongue.position.z);
                }
                Assert.InRange(reach, (id == 2014 ? world.TongueLong : world.SuperTongueSide) - 0.2f, (id == 2014 ? world.TongueLong : world.SuperTongueSide));
                if (id == 2023)
                {
                    Assert.Equal(BCGameWorld.CoinMode.State7, world.cm);
                    // Between 25 and 30 of the thirty coins, since some may already have left the
                    // table.
                    Assert.InRange(NewSince(before).Count(c => c.ID == 1001), 25, 30);
                }
                break;
            case 2015:
                // ThingFallDown: the camera shakes, the coins jump, nine more coins fall, then the camera settles.
                Play.Do("wait 0.2");
                // (30, 0, 0) is the camera's resting angle.
                Assert.False(Near(new Vector3(30, 0, 0), world.CoinCamera.transform.eulerAngles));
                Assert.Contains(Things(), c => c.GetComponent<Rigidbody>().velocity.y > 10f);
                Play.Do("wait 0.8");
                Assert.Equal(9, NewSince(before).Count(c => c.ID == 1001));
                Play.Do("wait 0.4");
                Assert.True(Near(new Vector3(30, 0, 0), world.CoinCamera.transform.eulerAngles));
                break;
            case 2016:
                // Fury: once the tongue is back, the paws turn 35 degrees about PawStart each way, then go.
                float left = 0, right = 0;
                // At most 60 * 0.1 = 6 s; it stops once the left paw has turned and gone inactive.
                for (int i = 0; i < 60 && (left == 0 || world.LeftCollide.activeSelf); i++)
                {
                    Play.Do("wait 0.1");
                    left = Mathf.Max(left, Turn(world.LeftCollide));
                    right = Mathf.Min(right, Turn(world.RightCollide));
                }
                Assert.InRange(left, 34f, 35f);
                Assert.InRange(right, -35f, -34f);
                Assert.False(world.LeftCollide.activeSelf || world.RightCollide.activeSelf);
                Assert.True(Near(world.PawStart.position, world.LeftCollide.transform.position));
                Assert.Equal(0f, Turn(world.LeftCollide), 3);
                break;
            case 2017:
                // Tornado: what is in its sphere is drawn towards ExplosionPos.
                Play.Do("wait 0.5");
                Assert.True(FromExplosion(loose) < 4.5f);
                break;
            case 2018:
                // Lightning: the coins around ExplosionPos are thrown away from it.
                Assert.All(near, c => Assert.True(Vector3.Dot(c.GetComponent<Rigidbody>().velocity - speeds[c], c.transform.position - world.ExplosionPos) > 0));
                break;
            case 2019:
                // ColourEgg: the egg comes down, plays its effect, drops four coins picked from ColorCoin and goes.
                Play.Do("wait 2.1");
                Assert.True(Play.Saw("[fx] egg effect played"));
                List<BCGameObj> coins = NewSince(before);
                Assert.Equal(4, coins.Count);
                Assert.All(coins, c => Assert.InRange(c.ID, 1002, 1005));
                // Unity's == reports a destroyed object as null.
                Assert.True(world.EggCurrentObj == null);
                break;
            case 2020:
                // Turn: the turn game is asked for.
                Assert.Equal(turns + 1, turnGames);
                break;
            case 2022:
                // FruitBasket: six coins fall at the reward places.
                Play.Do("wait 0.1");
                Assert.Equal(6, NewSince(before).Count(c => c.ID == 1001));
                break;
        }
    }

    [Fact]
    public void TheBigSkillRaisesTheTreeShakesTheTableAndShowsItself()
    {
        Play.Begin();
        World.UniqueSkill();
        Play.Do("wait 0.2");
        Assert.True(World.GameTree.activeSelf);
        Assert.True(Play.Saw("[sound] Paw"));
        Assert.Contains(Engine.SceneObjects(), g => g.name == "BigSkill(Clone)");
    }

    [Fact]
    public void MiniItweenEndsOnItsTargetAndCallsItsFinishOnceButNotForATweenItReplaced()
    {
        // No game is started, so the tween runs on its own.
        Engine.Reset();
        GameObject go = new GameObject("Moved");
        int done = 0, replaced = 0;
        MiniItween.MoveTo(go, new Vector3(0, 10, 0), 1f).myDelegateFunc += () => replaced++;
        Engine.Frame(0.1f);
        MiniItween.MoveTo(go, new Vector3(4, 0, 0), 0.5f).myDelegateFunc += () => done++;
        // 0.4 s of a 0.5 s tween: not finished yet.
        for (int i = 0; i < 4; i++) Engine.Frame(0.1f);
        Assert.Equal(0, done);
        for (int i = 0; i < 10; i++) Engine.Frame(0.1f);
        Assert.Equal(1, done);
        Assert.Equal(0, replaced);
        Assert.True(Near(new Vector3(4, 0, 0), go.transform.position));
        // The component is removed once the tween has finished.
        Assert.Null(go.GetComponent<MiniItween>());

        // A 90 degree turn about the up axis through the origin takes (4, 0, 0) to (0, 0, -4).
        MiniItween.RotateAround(go, Vector3.zero, Vector3.up, 90f, 0.8f, MiniItween.EasingType.EaseOutExpo).myDelegateFunc += () => done++;
        for (int i = 0; i < 10; i++) Engine.Frame(0.1f);
        Assert.Equal(2, done);
        Assert.True(Near(new Vector3(0, 0, -4), go.transform.position));
        Assert.Equal(90f, go.transform.eulerAngles.y, 3);
    }
}
