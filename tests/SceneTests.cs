using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The scenes; the flyers and their gifts.
public class SceneTests
{
    static BCGameWorld World { get { return BCGameWorld.Instance; } }

    /// <summary>
    /// Single throws unless there is exactly one child, so the old piece must be gone once the new
    /// one is built.
    /// </summary>
    static string Only(Transform root) { return root.Cast<Transform>().Single().name; }

    static GameLevel Level() { return World.GameMainScene.GetComponentInChildren<GameLevel>(); }

    /// <summary>
    /// Shared by the tests in this class; each test clears it before use.
    /// </summary>
    static readonly List<int> gifts = new List<int>();
    static void OnGiftUI(UIEventType type, UIEventParam param) { gifts.Add(((UIGiftParam)param).ID); }

    // Puts a gift into the basket's mouth.
    static void IntoBasket(GameObject gift) { gift.transform.position = World.GameBasket.position + Vector3.up * 0.5f; }

    [Fact]
    public void ASceneItemBuildsItsSceneWithItsEffectAndSoundRunsItsEventAndTheRainForestComesBack()
    {
        Play.Begin();
        BCGameWorld world = World;
        int start = Play.Output.Count;
        // The change effect appears at once; the new scene parts replace the old ones after the
        // 0.6 s wait.
        world.SpecialCoinAction((int)BCGameObjMapping.Snake);
        Assert.Contains(Engine.SceneObjects(), g => g.name == "PyramidChange(Clone)");
        Play.Do("wait 0.6");
        Assert.Equal("PyramidMain(Clone)", Only(world.GameMainScene));
        Assert.Equal("PyramidBasket(Clone)", Only(world.GameBasket));
        Assert.Equal("PyramidTongue(Clone)", Only(world.GameTongue));
        Assert.Equal("PyramidTree(Clone)", Only(world.GameTree.transform));
        Assert.Equal(SceneType.Pyramid, Level().MyType);
        List<string> seen = Play.Since(start);
        Assert.Contains("[sound] Pyramid", seen);
        Assert.Contains("[animation] PyramidMain(Clone) plays YiBanZhuangTai", seen);
        Assert.Contains("[sprite] LevelFilledSprite: EU-A1-23", seen);
        Assert.Contains("[sprite] LevelBackGroundSprite: EU-A1-22", seen);
        // A part that no asset entry holds is null, for the scene manager to go without it.
        Assert.Null(BCResourcesLoader.GetGameModRes("PyramidNoSuchPart"));

        // The scene's own tree and animation answer the items.
        world.SpecialCoinAction((int)BCGameObjMapping.Tree);
        Assert.Contains("[sound] Brick", Play.Since(start));
        Assert.Contains("[animation] PyramidMain(Clone) plays KaiXin", Play.Since(start));

        // Its special event after 25 s; after its 60 s the rain forest comes back.
        world.GetDataPlayer.SceneTime = 25f;
        Play.Do("wait 0.1");
        Assert.True(Level().bSpecailEvent);
        world.GetDataPlayer.SceneTime = 60f;
        start = Play.Output.Count;
        Play.Do("wait 0.6");
        Assert.Equal("RainForestMain(Clone)", Only(world.GameMainScene));
        Assert.Equal("RainForestBasket(Clone)", Only(world.GameBasket));
        Assert.Contains("[sprite] LevelFilledSprite: EU-A1-19", Play.Since(start));
    }

    // A collection's level lengthens its scene: five Towers (level 2) add 2 s a level to the pyramid's 60.
    [Fact]
    public void ItsCollectionsLevelKeepsTheSceneLonger()
    {
        Play.Begin();
        BCGameWorld world = World;
        // CollectionNum is indexed from Peanut, so Tower - Peanut is the Tower's slot.
        world.GetDataPlayer.CollectionNum[BCGameObjMapping.Tower - BCGameObjMapping.Peanut] = 5;
        world.CheckCollectionLevel((int)BCGameObjMapping.Tower);
        world.SpecialCoinAction((int)BCGameObjMapping.Snake);
        Play.Do("wait 0.6");
        // With 60 + 2 * 2 = 64 s, 63.9 + 0.06 = 63.96 is still the pyramid and 64.06 is past it.
        world.GetDataPlayer.SceneTime = 63.9f;
        Play.Do("wait 0.06");
        Assert.Equal(SceneType.Pyramid, Level().MyType);
        Play.Do("wait 0.1");
        Assert.Equal(SceneType.RainForest, Level().MyType);
    }

    [Fact]
    public void AFlyerCrossesOnItsPathATapDropsItsGiftAndTheGiftInTheBasketPaysAnItem()
    {
        Play.Begin();
        BCGameWorld world = World;
        UIManager.RegisterUIEventHander(UIEventType.ShowGiftUI, OnGiftUI);
        gifts.Clear();
        // The first flyer after 1 s of play instead of 20.
        world.SceneFlyDeltaTimeArray[0] = 1;
        Play.Do("wait 1.1");
        SplineController mover = Engine.SceneObjects().Single(g => g.name == "Mover(Clone)").GetComponent<SplineController>();
        Transform flyer = mover.transform.Cast<Transform>().Single();
        Assert.EndsWith("Fly(Clone)", flyer.name);
        Assert.Contains(mover.SplineRoot, world.FlyPath);

        // Paused, it holds; in play it flies on along its path.
        Vector3 at = flyer.position;
        BCGameWorld.GamePause();
        Play.Do("wait 0.3");
        Assert.Equal(at, flyer.position);
        BCGameWorld.ContinueGame();
        // Waits at most 50 * 0.1 = 5 s for the flyer to pass x = -8.
        for (int i = 0; i < 50 && flyer.position.x < -8; i++) Play.Do("wait 0.1");
        Assert.InRange(flyer.position.x, -8f, 0f);

        // A tap on it drops its one gift.
        Play.Do(Aim.Tap(flyer.position), Aim.Tap(flyer.position));
        GameObject gift = world.CoinRoot.transform.Cast<Transform>().Single(t => t.tag == "Gift").gameObject;
        Assert.True(Vector3.Distance(flyer.position, gift.transform.position) < 0.5f);

        IntoBasket(gift);
        Play.Do("wait 0.1");
        // Single: the gift in the basket gives exactly one gift event.
        Assert.Contains(Assert.Single(gifts), new[] { 1002, 1003, 1004, 2001 });
        Assert.Contains("[sprite] Icon: " + world.GetICONName(gifts[0]), Play.Output);
    }

    // A gift (here the level-up gift) pays from the first SceneFly row whose Unlock is at or above the player's level.
    [Theory]
    [InlineData(10, new[] { 1002, 1003, 1004, 2001 })]
    [InlineData(60, new[] { 1004, 1005, 2002, 2013, 2019 })]
    public void AGiftPaysAnItemOfItsLevelsRow(int level, int[] items)
    {
        Play.Begin();
        BCGameWorld world = World;
        UIManager.RegisterUIEventHander(UIEventType.ShowGiftUI, OnGiftUI);
        gifts.Clear();
        world.GetDataPlayer.Level = level;
        // Six gifts are drawn on their own, so every draw has to come from the level's row.
        for (int i = 0; i < 6; i++) world.CreateLvUpGift(new List<int>());
        foreach (GameObject gift in Engine.SceneObjects().Where(g => g.GetComponent<BCGift>() != null).ToList()) IntoBasket(gift);
        Play.Do("wait 0.1");
        Assert.Equal(6, gifts.Count);
        Assert.All(gifts, id => Assert.Contains(id, items));
    }
}
