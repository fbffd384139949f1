using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

// The registered coins and the free coin; what a quit saves and the next start brings back.
public class SupplyTests
{
    [Fact]
    public void RegisteredCoinsRefillFromThePurseEveryFourSecondsAndTheFreeCoinCountsDown()
    {
        Play.Begin();
        // Each tap uses one registered coin and one from the purse: 35 becomes 33.
        Play.Do("tap 240 500", "tap 200 500");
        Assert.Equal(3, BCGameWorld.Instance.RegisterCoinNum);
        Assert.Equal(33, BCGameWorld.Instance.PlayerCoin);
        int before = Play.Output.Count;
        Play.Do("wait 5");
        Assert.Equal(5, BCGameWorld.Instance.RegisterCoinNum);
        Assert.Contains("[sprite] CoinUseableShowArry4: c", Play.Since(before));
        // After 5 seconds the free-coin countdown shows 55; 56 seconds more take it through 0.
        Assert.Contains("[label] CoinTimeLabel: 55", Play.Since(before));
        Play.Do("wait 56");
        // The free coin comes as the countdown runs out: the coin label rises by one right there.
        int end = Play.Output.IndexOf("[label] CoinTimeLabel: 0");
        Assert.True(end > 0);
        string last = Play.Output.Take(end).Last(l => l.StartsWith("[label] CoinLabel: "));
        string next = Play.Output.Skip(end).First(l => l.StartsWith("[label] CoinLabel: "));
        // 19 is the length of the "[label] CoinLabel: " prefix.
        Assert.Equal(int.Parse(last.Substring(19)) + 1, int.Parse(next.Substring(19)));
    }

    [Fact]
    public void AQuitSavesAndTheNextStartBringsItBackWithTheCoinsEarnedAway()
    {
        string save = Play.Begin();
        // One coin dropped before the quit: 35 becomes 34, which the save must hold.
        Play.Do("tap 240 500", "wait 1", "quit");
        Program.Quit();
        JObject player = JObject.Parse(File.ReadAllText(Path.Combine(save, "DataPlayer.json")));
        Assert.Equal(34, (int)player["Coin"]);
        Assert.False((bool)player["IsFirstLogin"]);
        int tableCoins = ((JArray)JObject.Parse(File.ReadAllText(Path.Combine(save, "DataCoin.json")))["CoinPos"]).Count;
        Assert.True(tableCoins > 100);

        // Ten minutes away pays 10 coins: 34 + 10 = 44.
        player["MyData"] = DateTime.UtcNow.AddMinutes(-10);
        // Peanut 5 (LV2): 4% double coins from the start.
        player["CollectionNum"][0] = 5;
        File.WriteAllText(Path.Combine(save, "DataPlayer.json"), player.ToString());
        // On a phone whose numbers take a decimal comma, the table's coins come back where they were.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // Restored in finally, since CurrentCulture would carry into later tests.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Play.Start(save);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        Assert.True(Play.Saw("You earned 10 coins"));
        Assert.Equal(44, BCGameWorld.Instance.PlayerCoin);
        Assert.Equal(4f, BCGameWorld.Instance.DropFor2Coin);
        // CoinRoot also holds the collection objects, so their count is taken off.
        Assert.Equal(tableCoins, BCGameWorld.Instance.CoinRoot.transform.childCount - BCGameWorld.ShareBCObjManger.CollectionList.Count);
        // Parsed with a decimal comma, the saved positions would land far outside this band.
        Assert.All(BCGameWorld.Instance.CoinRoot.transform.Cast<UnityEngine.Transform>(), t => Assert.InRange(t.position.y, -1f, 5f));
    }

    [Fact]
    public void TimeAwayPaysNoMoreThanEightyCoins()
    {
        string save = Play.Begin();
        Program.Quit();
        JObject player = JObject.Parse(File.ReadAllText(Path.Combine(save, "DataPlayer.json")));
        player["MyData"] = DateTime.UtcNow.AddDays(-2);
        File.WriteAllText(Path.Combine(save, "DataPlayer.json"), player.ToString());
        Play.Start(save);
        // Two days would pay more, but the pay stops where the purse reaches 80: 35 + 45.
        Assert.True(Play.Saw("You earned 45 coins"));
        Assert.Equal(80, BCGameWorld.Instance.PlayerCoin);

        // A save stamped later than the phone's clock: the welcome comes with no coins, and play starts.
        Program.Quit();
        player = JObject.Parse(File.ReadAllText(Path.Combine(save, "DataPlayer.json")));
        player["MyData"] = DateTime.UtcNow.AddDays(2);
        player["Coin"] = 30;
        File.WriteAllText(Path.Combine(save, "DataPlayer.json"), player.ToString());
        Play.Begin(save);
        Assert.Equal(GameState.CoinGame, BCGameWorld.MyGameState);
        // No earnings are added for a future stamp: 30 stays 30.
        Assert.Equal(30, BCGameWorld.Instance.PlayerCoin);
    }
}
