// The UI prefabs: GameUINew (the game's panels, instantiated by BCGameWorld.InitUI) and one panel a PanelName
// (UIManager.UIOpenPanel loads it by name). Buttons are children named as the panels' OnClickEventEntry tests them.
using UnityEngine;
using static Placeholders;

public static class UiPrefabs
{
    public static void Build()
    {
        GameUI();
        Panels();
    }

    static void GameUI()
    {
        GameObject ui = Engine.Prefab("GameUINew");
        GameObject game = Child(ui, "GamePanel");
        GameObject scene = Child(ui, "ScenePanel");
        GameObject effect = Child(ui, "LevelUpEffectPanel");
        GameObject level = Child(ui, "LevelPanel");
        GameObject message = Child(ui, "MessagePanel");
        GameObject gift = Child(ui, "GiftPanel");
        GameObject welcome = Child(ui, "WelcomePanel");
        GameObject panels = Child(ui, "PanelObj");
        // Shown on a level-up (GamePanelScript.LevelUPPanel); it hides itself when done.
        level.SetActive(false);

        Buttons(game, "SceneButton1", "SceneButton2", "SceneButton3", "SceneButton4", "SceneButton5", "SceneButton6", "SceneButton7",
            "TaskBeginButton", "FriendButton", "AchievementButton", "ItemButton", "ShopButton", "MoreButton", "coinButton", "jewelButton");
        GamePanelScript g = game.AddComponent<GamePanelScript>();
        g.PanelObj = panels;
        g.SceneButtonRoot = scene;
        g.LevelUPPanel = level;
        // What the panel instantiates: prefabs.
        g.ComBoPre = new[] { Effect("ComBo1"), Effect("ComBo2"), Effect("ComBo3"), Effect("ComBo4"), Effect("ComBo5"), Effect("ComBoFail") };
        g.ComBoLabel = Effect("ComBoLabel");
        g.ComBoLabel.AddComponent<TweenPosition>();
        g.ComBoLabel.AddComponent<UILabel>();
        g.GiftUI = Engine.Prefab("GiftUI");
        Child(g.GiftUI, "Icon").AddComponent<UISprite>();
        Child(g.GiftUI, "Num").AddComponent<UILabel>();
        g.GoldAddObj = Effect("GoldAdd");
        g.LabObj = Effect("X2");
        g.DoubleCoinObj = Effect("DoubleCoin");
        g.GotLostCoinObj = Effect("GotLostCoin");
        g.GotLostCollectionObj = Effect("GotLostCollection");
        g.SpiderObj = Effect("OtherSpider");
        g.BigSkill = Effect("BigSkill");
        GameObject collection = Engine.Prefab("CollectionFrist");
        Fill(collection.AddComponent<CollectionFrist>());
        g.CollectionPre = collection;
        GameObject achievement = Engine.Prefab("AchievementComplete");
        Fill(achievement.AddComponent<AchievementComplete>());
        g.AchievementPre = achievement;
        g.LeftName = "ArrowLeft";
        g.RightName = "ArrowRight";
        g.UITime = 1f;
        g.CoinEffectY = -300f;
        g.CoinSpriteX = -250f;
        g.CoinSpriteY = 450f;
        // The registered coins: BCGameWorld refills up to 5.
        Fill(g, "CoinUseableShowArry", 5);

        // The bag items and four scenes: 8 buttons, a count and a cooldown sprite each.
        Buttons(scene, "SceneButton1", "SceneButton2", "SceneButton3", "SceneButton4", "SceneButton5", "SceneButton6", "SceneButton7", "SceneButton8");
        Fill(scene.AddComponent<ScenePanelScript>(), "NumbeLabel", 8, "SpriteArray", 8);

        LevelUpAllScreenEffectPanelScript e = effect.AddComponent<LevelUpAllScreenEffectPanelScript>();
        e.ShowTime = 2f;
        Fill(e, "EffectSpriteArray", 4);

        LevelPanel l = level.AddComponent<LevelPanel>();
        l.AlphaTime = 1f;
        Fill(l);

        Buttons(message, "XButton", "EnterButton");
        MessagePanelScript m = message.AddComponent<MessagePanelScript>();
        m.Error = "You are offline. Please try again later.";
        m.SuccessMessage = "You got N M!";
        m.JewelNotEnough = "Not enough jewels.";
        m.GotItem = "You got an item!";
        m.BuyJewelSucess = "Jewels bought. Thank you!";
        Fill(m);

        // The gift slots: 1+2+3+4 (the SHOW constants are where each row starts), named as the click tests them.
        Buttons(gift, "SellButton", "XButton");
        GiftPanelScript gp = gift.AddComponent<GiftPanelScript>();
        gp.GiftShowArray = new GiftShowScript[10];
        for (int i = 0; i < gp.GiftShowArray.Length; i++)
        {
            gp.GiftShowArray[i] = Child(gift, "GiftShow").AddComponent<GiftShowScript>();
            gp.GiftShowArray[i].Index = i;
            Fill(gp.GiftShowArray[i]);
        }
        Fill(gp);

        Buttons(welcome, "EnterButton");
        WelcomePanelScript w = welcome.AddComponent<WelcomePanelScript>();
        w.WelcomeMessage = "Welcome! Tap the table to drop coins.";
        w.CoinMessage = "Welcome back! You earned N coins while you were away.";
        Fill(w);
    }

    static void Panels()
    {
        GameObject achievement = Engine.Prefab("Achievement");
        Buttons(achievement, "XButton");
        AchievementPanelScript a = achievement.AddComponent<AchievementPanelScript>();
        // The list slot: a copy under Root for each achievement chain.
        GameObject slot = Engine.Prefab("AchievementSlot");
        Fill(slot.AddComponent<AchievementSlot>());
        a.AchievementSlotObj = slot;
        Fill(a);

        GameObject config = Engine.Prefab("Config");
        Buttons(config, "EnterButton", "XButton");
        ConfigPanelScript c = config.AddComponent<ConfigPanelScript>();
        c.OnSpriteName = "ButtonOn";
        c.OffSpriteName = "ButtonOff";
        c.On = "On";
        c.Off = "Off";
        // MusicSprite and SoundSprite, the toggles, are the fields' children.
        Fill(c);

        GameObject help = Engine.Prefab("HelpPanel");
        Buttons(help, "XButton");
        HelpPanelScript h = help.AddComponent<HelpPanelScript>();
        h.SlotObj = Engine.Prefab("HelpSlot");
        Fill(h.SlotObj.AddComponent<HelpPanelSlot>());
        Fill(h);

        // Nine collection slots a page.
        GameObject item = Engine.Prefab("Item");
        Buttons(item, "XButton", "SellButton", "ItemSolt1", "ItemSolt2", "ItemSolt3", "ItemSolt4", "ItemSolt5", "ItemSolt6", "ItemSolt7", "ItemSolt8", "ItemSolt9");
        Fill(item.AddComponent<ItemPanelScript>(), "ChangeSpriteArray", 9, "NumLabelArray", 9, "IconArray", 9, "NumSpriteArray", 9);

        GameObject jewel = Engine.Prefab("JewelPanel");
        Buttons(jewel, "EnterButton", "XButton");
        Fill(jewel.AddComponent<JewelPanelScript>());

        GameObject more = Engine.Prefab("More");
        Buttons(more, "AboutUS", "ConfigButton", "HelpButton", "ConnectionButton", "XButton");
        more.AddComponent<MorePanelScript>();

        // A buy button a shop item (BuyButton + its Shop config ID).
        GameObject shop = Engine.Prefab("Shop");
        Buttons(shop, "XButton");
        for (int id = 1; id <= 14; id++) Buttons(shop, "BuyButton" + id);
        shop.AddComponent<ShopPanelScript>();

        // Friend: a rank row (its click shows the gift panel); Friend and AboutUS only close.
        GameObject friend = Engine.Prefab("Friend");
        Buttons(friend, "XButton");
        Fill(Child(friend, "PlayerRank").AddComponent<PlayerRankShowScript>());
        friend.AddComponent<ClosePanelScript>().Panel = PanelName.Friend;
        GameObject about = Engine.Prefab("AboutUS");
        Buttons(about, "XButton");
        about.AddComponent<ClosePanelScript>().Panel = PanelName.AboutUS;
    }

    static void Buttons(GameObject panel, params string[] names)
    {
        foreach (string name in names) Child(panel, name);
    }

    // A passing effect: a prefab with a sprite of its name.
    static GameObject Effect(string name)
    {
        GameObject go = Engine.Prefab(name);
        go.AddComponent<UISprite>().spriteName = name;
        return go;
    }
}
