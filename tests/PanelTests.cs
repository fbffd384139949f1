/*
 * Opens the game's panels by pressing their buttons. It checks that each pauses the game and sets
 * UIManager.OnUIEvent, and that its X hides it for reuse and resumes play. It also covers the
 * message, gift and level-up panels and BCPausePlayer running an animation during a pause. It also
 * covers the ScenePanel's bag buttons with their cooldown, empty slots and refusal while paused.
 * sTaskRemains keeps the last task time the game reported, through OnTaskRemains.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Panels, pause, the bag's scene buttons.
public class PanelTests
{
    /// <summary>
    /// The field is static so the static handler can store the value; the pause test reads it
    /// before and after pausing.
    /// </summary>
    static int sTaskRemains;

    static void OnTaskRemains(UIEventType type, UIEventParam param) { sTaskRemains = param.Num; }

    static T Open<T>() where T : Component
    {
        return Program.OpenPanels().Select(p => p.GetComponent<T>()).First(c => c != null);
    }

    [Fact]
    public void EachPanelOpensPausedAndItsXClosesAndContinues()
    {
        Play.Begin();
        // Each row gives the panel holding the button, the button, and the panel it opens. The
        // More rows rely on More being open.
        string[,] panels = { { "GamePanel", "ShopButton", "Shop" }, { "GamePanel", "ItemButton", "Item" },
            { "GamePanel", "AchievementButton", "Achievement" }, { "GamePanel", "FriendButton", "Friend" },
            { "GamePanel", "MoreButton", "More" }, { "More", "ConfigButton", "Config" }, { "More", "HelpButton", "HelpPanel" },
            { "More", "AboutUS", "AboutUS" } };
        for (int i = 0; i < panels.GetLength(0); i++)
        {
            Play.Do("press " + panels[i, 0] + " " + panels[i, 1]);
            Assert.True(Play.Saw("[panel] opened " + panels[i, 2] + "(Clone)"), panels[i, 2]);
            GameObject panel = Program.OpenPanels().First(p => p.name == panels[i, 2] + "(Clone)");
            Assert.Equal(GameState.Pause, BCGameWorld.MyGameState);
            Assert.True(UIManager.OnUIEvent);
            // More stays open so that the three rows after it can press its buttons.
            if (panels[i, 2] == "More") continue;
            Play.Do("press " + panels[i, 2] + " XButton");
            Assert.True(Play.Saw("[panel] closed " + panels[i, 2] + "(Clone)"), panels[i, 2]);
            // Closed, it is hidden, not destroyed, and opens again as the same panel.
            Assert.True(panel && !panel.activeSelf);
            Play.Do("press " + panels[i, 0] + " " + panels[i, 1]);
            Assert.Same(panel, Program.OpenPanels().First(p => p.name == panels[i, 2] + "(Clone)"));
            Play.Do("press " + panels[i, 2] + " XButton");
            // More's own panels close back into More: the game stays paused until More closes.
            Assert.Equal(panels[i, 0] == "More" ? GameState.Pause : GameState.CoinGame, BCGameWorld.MyGameState);
        }
        // Each of More's panels closed back into More, so its X is what finally resumes play and
        // clears OnUIEvent.
        Play.Do("press More XButton");
        Assert.Equal(GameState.CoinGame, BCGameWorld.MyGameState);
        Assert.False(UIManager.OnUIEvent);
    }

    [Fact]
    public void MessageGiftAndLevelUpPanelsShowAndHide()
    {
        Play.Begin();
        // Buy(5, 2) must be refused for want of jewels, with the reason shown on the message
        // panel.
        BCGameWorld.ShareShopManange.Buy(5, 2);
        Assert.Equal("Not enough jewels.", MessagePanelScript.Instance.MessageLabel.text);
        Assert.True(MessagePanelScript.Instance.gameObject.activeSelf);
        Play.Do("press MessagePanel XButton");
        Assert.False(MessagePanelScript.Instance.gameObject.activeSelf);

        // Friend's rank row shows the gift panel; a gift is selected, then another.
        Play.Do("press GamePanel FriendButton", "press Friend PlayerRank");
        GiftPanelScript gift = GiftPanelScript.Instance;
        Assert.True(gift.gameObject.activeSelf);
        // Selecting entry 4 after entry 2 must leave only entry 4 marked.
        gift.OnClickEventEntry(gift.GiftShowArray[2].gameObject);
        gift.OnClickEventEntry(gift.GiftShowArray[4].gameObject);
        Assert.Equal(new[] { 4 }, gift.GiftShowArray.Where(s => s.ScelectSprite.gameObject.activeSelf).Select(s => s.Index));
        Play.Do("press GiftPanel XButton", "press Friend XButton");
        Assert.False(gift.gameObject.activeSelf);

        // The basket off: the level's reward items would otherwise win another level meanwhile.
        BCGameWorld.Instance.SetSceneBasketState(false);
        // Exp equal to level 2's threshold brings a level-up and its two panels, which must be
        // hidden again after 4 s.
        BCGameWorld.Instance.PlayGetExp(BCGameWorld.Instance.LevelUpDic[2].Exp);
        Play.Do("wait 0.1");
        Assert.True(LevelUpAllScreenEffectPanelScript.Instance.gameObject.activeSelf);
        Assert.True(LevelPanel.Instance.gameObject.activeSelf);
        Play.Do("wait 4");
        Assert.False(LevelUpAllScreenEffectPanelScript.Instance.gameObject.activeSelf);
        Assert.False(LevelPanel.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void PauseHoldsTheTaskAndTheFreeCoinClockWhileThePausePlayerAnimates()
    {
        Play.Begin();
        UIManager.RegisterUIEventHander(UIEventType.UpdateTaskRemainsTime, OnTaskRemains);
        // Moving the clock 30 s on lets the task manager reach TaskCheck and report a remaining
        // time.
        Time.time += 30;
        Play.Do("wait 1");
        Assert.Equal(BCTaskManage.TaskStaty.TaskCheck, BCGameWorld.ShareTaskManage.TaskManagerStaty);
        int remains = sTaskRemains;
        float coinTime = BCGameWorld.Instance.CoinTime;

        Play.Do("press GamePanel ShopButton");
        // The 10 s Wave, played during 2 s of pause, must be about 0.2 of the way through, so it
        // advances while the game is paused.
        Animation animation = new GameObject("Paused").AddComponent<Animation>();
        animation["Wave"].length = 10;
        BCPausePlayer.Play(animation, "Wave");
        Play.Do("wait 2");
        Assert.InRange(animation["Wave"].normalizedTime, 0.18f, 0.22f);

        Play.Do("press Shop XButton", "wait 0.1");
        Assert.Equal(GameState.CoinGame, BCGameWorld.MyGameState);
        // After resuming, the task time may be down by at most a second and CoinTime up by at most
        // one, so both held during the pause.
        Assert.InRange(sTaskRemains, remains - 1, remains);
        Assert.InRange(BCGameWorld.Instance.CoinTime, coinTime, coinTime + 1);
    }

    [Fact]
    public void SceneButtonsUseTheirBagItemsAndShowTheCounts()
    {
        Play.Begin();
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        // The bag gets one of each item for the eight scene buttons, and adding them updates the
        // count labels.
        foreach (int id in new[] { 2011, 2014, 2015, 2021, 2004, 2008, 2009, 2010 }) BCGameWorld.Instance.PlayerBagAddItem(id, 1);
        Assert.True(Play.Saw("[label] NumbeLabel7: 1"));
        // The buttons are pressed in order from 1 to 8.
        for (int i = 1; i <= 8; i++) Play.Do("press ScenePanel SceneButton" + i);
        // The four scene buttons share one cooldown: the first one used holds the other three.
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1, 1 }, data.PlayerBag);
        Assert.True(Play.Saw("[label] NumbeLabel4: 0"));
        Assert.True(Play.Saw("[sound] Spider"));
        Assert.Equal((int)SceneType.Pyramid, data.SceneID);
    }

    [Fact]
    public void AButtonWaitsOutItsCooldownAndDoesNothingPausedOrWithAnEmptyBag()
    {
        Play.Begin();
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        BCGameWorld.Instance.PlayerBagAddItem(2015, 2);
        BCGameWorld.Instance.PlayerBagAddItem(2021, 1);
        // The second press falls within the cooldown. Only one of the two 2015 is spent, and the
        // cooldown sprite shows.
        Play.Do("press ScenePanel SceneButton3", "press ScenePanel SceneButton3");
        Assert.Equal(1, data.PlayerBag[2]);
        Assert.True(ScenePanelScript.Instance.SpriteArray[2].gameObject.activeSelf);
        // Once 2.1 s have passed the sprite is hidden, and the next press spends the second 2015.
        Play.Do("wait 2.1");
        Assert.False(ScenePanelScript.Instance.SpriteArray[2].gameObject.activeSelf);
        Play.Do("press ScenePanel SceneButton3");
        Assert.Equal(0, data.PlayerBag[2]);

        // Pressed while the Shop panel pauses the game, button 4 spends nothing.
        Play.Do("press GamePanel ShopButton", "press ScenePanel SceneButton4", "press Shop XButton");
        Assert.Equal(1, data.PlayerBag[3]);

        int before = Play.Output.Count;
        // Nothing was added for 2014, button 2's item. Its count label must not be reprinted and
        // no cooldown sprite must show.
        Play.Do("press ScenePanel SceneButton2");
        Assert.DoesNotContain(Play.Since(before), l => l.StartsWith("[label] NumbeLabel1"));
        Assert.False(ScenePanelScript.Instance.SpriteArray[1].gameObject.activeSelf);
    }
}
