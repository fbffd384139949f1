using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Placeholders;

// The older GameController scripts, placed as the host of that older scene would, beside the running game.
public class OlderScriptsTests
{
    [Fact]
    public void TheOlderScriptsRunTheirPoolRainCoinsActionsEarthquakeAndAchievementConfig()
    {
        Play.Begin();
        int start = Play.Output.Count;
        GameObject coin = Engine.Prefab("OldCoin");
        coin.AddComponent<Rigidbody>();
        Box(coin, new Vector3(2.6f, 0.4f, 2.6f), false, null, GameScene.CoinLayer);
        coin.AddComponent<Renderer>();
        coin.AddComponent<coin_property>();
        GameObject camera = Camera.main.gameObject;
        camera.AddComponent<CameraControl>();

        GameObject gc = new GameObject("GameController");
        // Kept inactive until every field is set, so the scripts start with them in place at
        // activation.
        gc.SetActive(false);
        gc.AddComponent<scene_control>();
        gc.AddComponent<texture_manager>();
        gc.AddComponent<score_control>();
        gc.AddComponent<basket_check>();
        coin_counter counter = gc.AddComponent<coin_counter>();
        counter.prefabRegular = coin;
        counter.coinTotalDeltaTime = 2;
        counter.CoinRainY = 12;
        Fill(counter);
        coin_new coinNew = gc.AddComponent<coin_new>();
        coinNew.prefabRegular = coin;
        Fill(coinNew);
        coin_shaking shaking = gc.AddComponent<coin_shaking>();
        shaking.objMainCamera = camera;
        Fill(shaking);
        collection_counter collections = gc.AddComponent<collection_counter>();
        collections.nextCollectionCoin = collections.coinToGenerateCollection;
        Fill(collections);
        Achievement achievement = gc.AddComponent<Achievement>();
        gc.SetActive(true);
        new GameObject("collection_get").AddComponent<AudioSource>();
        new GameObject("side_drop").AddComponent<AudioSource>();
        new GameObject("OldCollection").AddComponent<collection_property>();
        GameObject paw = new GameObject("Paw");
        paw.AddComponent<Animation>();
        paw_control pawControl = paw.AddComponent<paw_control>();
        pawControl.objGameController = gc;
        Fill(pawControl);
        // A short wait lets the scripts start and fill the pool.
        Play.Do("wait 0.1");

        // Achievement loads its config; coin_counter pools 100 coins.
        Assert.Equal(File.ReadAllLines(Path.Combine(Resources.Folder, "Achievement.txt")).Count(l => l.Trim() != ""), achievement.AchievementDic.Count);
        Func<int> live = () => counter.CoinRoot.GetComponentsInChildren<coin_property>().Length;
        // All 100 pooled coins exist, but none is live under CoinRoot yet.
        Assert.Equal(100, Engine.SceneObjects().Count(g => g.GetComponent<coin_property>() != null));
        Assert.Equal(0, live());

        // A coin from the pool, then a rain of 2 turns of 3; one goes back; the pool holds them all.
        counter.AddCoin(new Vector3(0, 12, 0), Vector3.zero, 0);
        counter.CoinRain(2, 3);
        Play.Do("wait 1");
        // 1 single coin plus 2 turns × 3 gives 7 live.
        Assert.Equal(7, live());
        counter.HideCoin(counter.CoinRoot.GetComponentInChildren<coin_property>());
        // Hiding one leaves 6 live, and the pool still holds all 100.
        Assert.Equal(6, live());
        Assert.Equal(100, Engine.SceneObjects().Count(g => g.GetComponent<coin_property>() != null));

        // Just after a timed coin: usable coins refill to 5 from the purse each second; then the next timed coin.
        float last = counter.lastTotalTime;
        // Runs frames until lastTotalTime changes, for at most 200 frames.
        for (int i = 0; i < 200 && counter.lastTotalTime == last; i++) Engine.Frame(Program.FrameTime);
        counter.coinUseable = 1;
        int purse = counter.myCoinNum;
        Play.Do("wait 1");
        Assert.Equal(5, counter.coinUseable);
        // Refilling from 1 to 5 takes 4 from the purse.
        Assert.Equal(purse - 4, counter.myCoinNum);
        Play.Do("wait 1.1");
        // The next timed coin, 2 s after the last, adds one: purse - 4 + 1.
        Assert.Equal(purse - 3, counter.myCoinNum);
        // With one coin in the purse, the refill gives that one.
        counter.coinUseable = 0;
        counter.myCoinNum = 1;
        Play.Do("wait 1");
        Assert.Equal(1, counter.coinUseable);
        Assert.Equal(0, counter.myCoinNum);

        // Special actions go to the game through scene_control: the tree, the south pole.
        int before = Play.Output.Count;
        counter.specialDrop = 7;
        Play.Do("wait 0.1");
        Assert.Contains("[sound] TreeUp", Play.Since(before));
        counter.specialDrop = 10;
        Play.Do("wait 0.1");
        Assert.Equal((int)SceneType.SouthPole, BCGameWorld.Instance.GetDataPlayer.SceneID);

        // coin_new: with the spider ready, a tap in its touch area asks for the spider's helper.
        counter.spiderIsReady = true;
        Play.Do("tap 240 500");
        Assert.True(counter.showSpiderHelper);
        // No error lines since this test began.
        Assert.DoesNotContain(Play.Since(start), l => l.StartsWith("Error"));

        // The earthquake shakes the camera through CameraControl, and the coins listed on the table with it.
        Quaternion angle = camera.transform.rotation;
        shaking.SceneEarthquake();
        Assert.NotEqual(angle, camera.transform.rotation);

        // A collection generated after the start is listed on the table.
        GameObject book = Engine.Prefab("OldBook");
        book.AddComponent<collection_property>();
        book.AddComponent<ParticleEmitter>();
        collections.prefabCollection = new[] { book };
        collections.NewCollection(new Vector3(0, 20, 12), Quaternion.identity, 0);
        Assert.Equal(new object[] { 0 }, collections.tableCollectionType.ToArray());

        // A special coin goes onto a table coin found by its tag; the misses of one placing don't stop the next.
        counter.arrOnTable.AddRange(new[] { "Gone0", "Gone1", "Gone2" });
        counter.AddNewSpecailCoin(1, 6);
        coin_property onTable = counter.CoinRoot.GetComponentInChildren<coin_property>();
        onTable.gameObject.tag = "Table0";
        counter.arrOnTable.Clear();
        counter.arrOnTable.AddRange(new[] { "Table0", "Table0", "Table0" });
        // Now the tag matches, and the found coin takes type 6.
        counter.AddNewSpecailCoin(1, 6);
        Assert.Equal(6, onTable.coinType);
    }
}
