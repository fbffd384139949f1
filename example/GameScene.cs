// The host's scenes: what the game's Unity scenes and prefabs held, as placeholders with the fields the code reads.
// Scene 0 loads (LoadingPanelScript), scene 1 plays (BCGameWorld). Lengths are in the game's units: the table's top
// is y 0, its front edge z -11; the pusher (tongue) sweeps from the back; the basket slides below the front edge.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Placeholders;

public static class GameScene
{
    public static readonly string[] Scenes = { "RainForest", "Pyramid", "SouthPole", "City", "SeaFloor", "Volcano", "Tomb", "RedLotus" };
    public static readonly string[] Collections = { "Peanut", "Banana", "Clover", "Temple", "CrystalSkull", "Belt", "Tower", "Gemstone", "Trinket" };
    public static readonly string[] Textures = { "Coin1", "Coin2", "Coin3", "Coin5", "Coin10", "Coin100", "Exp15", "Exp30", "Exp50", "Snake",
        "Parrot", "Eyes", "Totem", "Tentacles", "Ghost", "Petals", "Penguin", "Tree", "LightningSpeed", "Stretch", "ThingFallDown", "Fury",
        "Tornado", "Lightning", "ColourEgg", "Turn", "BigCoin", "FruitBasket", "SuperTongue", "Jewel" };

    public const int CoinLayer = 11, TouchLayer = 12, FlyerLayer = 10, DeskLayer = 16;

    public static void Build()
    {
        Prefabs();
        UiPrefabs.Build();
        Engine.RegisterScene(0, Loading);
        Engine.RegisterScene(1, Play);
        Loading();
    }

    // Scene 0: the loading UI; its script loads scene 1 and keeps its Root until the game destroys it.
    static void Loading()
    {
        GameObject root = new GameObject("LoadingUI");
        root.tag = "LoadingUI";
        root.SetActive(false);
        LoadingPanelScript loading = root.AddComponent<LoadingPanelScript>();
        loading.Root = root;
        Fill(loading, "DianDianArray", 3);
        root.SetActive(true);
        Engine.Output("[scene] loading");
    }

    // Scene 1: the UI camera first (its press is read by the game in the same frame), then the world, the game last.
    static void Play()
    {
        GameObject ui = new GameObject("UIRoot");
        ui.transform.position = new Vector3(0, 0, -1000);
        GameObject uiCamera = Child(ui, "UICamera", new Vector3(0, 0, -10));
        Camera camera = uiCamera.AddComponent<Camera>();
        camera.orthographic = true;
        uiCamera.AddComponent<UICamera>();
        Box(Child(ui, "CheckPanel"), new Vector3(10, 10, 1), false, null, 0);

        GameObject coinCamera = new GameObject("CoinCamera");
        coinCamera.tag = "MainCamera";
        coinCamera.AddComponent<Camera>();

        Table();

        GameObject sound = new GameObject("Sound");
        sound.SetActive(false);
        BCSoundPlayer player = sound.AddComponent<BCSoundPlayer>();
        Fill(player);
        List<AudioClip> clips = new List<AudioClip>();
        foreach (MusicEnum m in Enum.GetValues(typeof(MusicEnum)))
        {
            while (clips.Count <= (int)m) clips.Add(null);
            clips[(int)m] = new AudioClip { name = m.ToString() };
        }
        player.GameAudio = clips.ToArray();
        sound.SetActive(true);

        // Plays an animation on real time while the game is paused.
        new GameObject("PausePlayer").AddComponent<BCPausePlayer>();

        GameObject world = new GameObject("GameWorld");
        world.SetActive(false);
        BCGameWorld game = world.AddComponent<BCGameWorld>();
        Settings(game, coinCamera);
        world.SetActive(true);
        Engine.Output("[scene] game");
    }

    // The table's fixed parts: floor (the Desk), walls, the drop area (TouchCollider), the roots the game moves.
    static void Table()
    {
        GameObject table = new GameObject("Table");
        Box(Child(table, "Floor", new Vector3(0, -0.5f, 5)), new Vector3(20, 1, 32), false, "Desk", DeskLayer);
        Box(Child(table, "LeftWall", new Vector3(-10.5f, 5, 5)), new Vector3(1, 10, 32), false, null, 0);
        Box(Child(table, "RightWall", new Vector3(10.5f, 5, 5)), new Vector3(1, 10, 32), false, null, 0);
        Box(Child(table, "BackWall", new Vector3(0, 5, 21.5f)), new Vector3(22, 10, 1), false, null, 0);
        Box(Child(table, "TouchCollider", new Vector3(0, 20, 12)), new Vector3(24, 40, 0.2f), true, "TouchCollider", TouchLayer);
    }

    static void Settings(BCGameWorld game, GameObject coinCamera)
    {
        GameObject root = game.gameObject;
        game.CoinCamera = coinCamera;
        game.GameTongue = Child(root, "GameTongue", new Vector3(0, 0, 9)).transform;
        game.GameBasket = Child(root, "GameBasket", new Vector3(0, -4, -14)).transform;
        game.GameTree = Child(root, "GameTree", new Vector3(0, -10, -7));
        game.GameMainScene = Child(root, "GameMainScene", new Vector3(0, 0, 25)).transform;
        game.CoinRoot = Child(root, "CoinRoot");
        game.PawStart = Child(root, "PawStart", new Vector3(0, 2.5f, 6)).transform;
        game.LeftCollide = Paw(root, "LeftCollide");
        game.RightCollide = Paw(root, "RightCollide");
        game.FlyPath = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            game.FlyPath[i] = Child(root, "FlyPath" + i);
            float z = 4 + 3 * i, y = 12 + i;
            Child(game.FlyPath[i], "Point0", new Vector3(-16, y, z));
            Child(game.FlyPath[i], "Point1", new Vector3(0, y + 2, z - 2));
            Child(game.FlyPath[i], "Point2", new Vector3(16, y, z));
            game.FlyPath[i].SetActive(false);
        }
        game.GiftObj = PrefabOf("Gift", typeof(BCGift), "Gift", new Vector3(2, 2, 2));
        game.EggPreObj = PrefabOf("Egg", typeof(CyreVik_PlayEgg), null, Vector3.zero);
        game.ShowTaskobj = PrefabOf("TaskShow", null, null, Vector3.zero);
        Child(game.ShowTaskobj, "TimeLabel").AddComponent<UILabel>();
        game.ShowTaskobj.AddComponent<BCTaskShow>();
        game.SpiderControl = Spider(root);
        Fill(game);

        game.TongueSpeed = 5;
        game.TongueAcc = 10;
        game.TongueSpeedTime = 10;
        // The tongue turns back at z 5 and goes back past z 12, as Fury's wait (TwoSide) reckons; its pusher's face is
        // at its z + 4, so a push reaches z 9, the long one z 5 and the super one z -1.
        game.TongueForward = 15;
        game.TongueBackward = 5;
        game.TongueLong = 1;
        // The super tongue reaches past z 0, where its coin rain (SuperLongTongueAddCoin) drops the last row.
        game.SuperTongueSide = -5;
        game.BasketSpeed = 5;
        game.BasketLeft = 6;
        game.BasketRight = -6;
        game.DeltaTime = 3;
        game.ComboStandardArray = new[] { 3, 5, 8, 12, 16, 20 };
        game.SceneFlyDeltaTimeArray = new[] { 20, 50, 90 };
        // The chance of double coins, in percent (2%, as the game's comment has it); the Peanut collection raises it.
        game.DropFor2Coin = 2;
        game.CoinRainY = 12;
        game.ExplosionPos = new Vector3(0, -1, -4);
        game.ForceRadius = 8;
        // Lightning's explosion force acts for one frame: strong enough to throw the coins near it.
        game.Force = 300;
        game.EggFrom = new Vector3(0, 25, 0);
        game.EggTo = new Vector3(0, 16, 0);
        game.LevelUPEffectPos = new Vector3(0, 5, 0);
        game.BearSceneTime = 30;
        game.RewardCoinPosArray = new Vector3[9];
        for (int i = 0; i < 9; i++) game.RewardCoinPosArray[i] = new Vector3(-8 + 2 * i, 12, 2);
        game.Table = new PhysicMaterial();
        game.SceneFriction = new float[] { 0.15f, 0.15f, 0.15f, 0.15f, 0.15f, 0.15f, 0.15f, 0.15f };

        // The first run's table: rows of coins, a few items and collections. The game turns these coins 45 degrees (boxes
        // 1.68 wide), laid 1.7 apart from over the front edge to just short of the pusher's reach (z 8.9), so that each
        // coin dropped pushes its row on and a coin at the front over the edge.
        List<string> types = new List<string>();
        List<Vector3> places = new List<Vector3>();
        for (float z = -10.8f; z < 8f; z += 1.7f)
            for (float x = -8.5f; x <= 8.51f; x += 1.7f)
            {
                types.Add("1001");
                places.Add(new Vector3(x, 0.2f, z));
            }
        string[] specials = { "2012", "2013", "2014", "2019" };
        for (int i = 0; i < specials.Length; i++)
        {
            types.Add(specials[i]);
            places.Add(new Vector3(-6 + 4 * i, 1.5f, 3));
        }
        game.InitialSpecialCoinType = types.ToArray();
        game.InitialSpecialCoinPosition = places.ToArray();
        game.InitialCollectionType = new[] { "3001" };
        game.InitialCollectionPosition = new[] { new Vector3(0, 1.5f, 0) };
    }

    // Fury's paw: an arm hinged at PawStart reaching to the front; the game turns it about the hinge, sweeping the table.
    static GameObject Paw(GameObject root, string name)
    {
        GameObject paw = Child(root, name, new Vector3(0, 2.5f, 6));
        Box(paw, new Vector3(1.5f, 3, 12), false, null, 0).center = new Vector3(0, 0, -6);
        paw.SetActive(false);
        return paw;
    }

    // The spider (spider_control) waits above the table at its SelfPos: a trigger body that catches what it touches,
    // its animations (the catch clip takes it down to the table and up), and its touch box (SpiderTouch, shown over
    // the basket).
    static spider_control Spider(GameObject root)
    {
        GameObject spider = Child(root, "Spider", new Vector3(0, 35, 16));
        Box(spider, new Vector3(2.5f, 2, 2.5f), true, null, 0);
        Animation animation = spider.AddComponent<Animation>();
        animation["XiuXian01"].length = 3f;
        animation["XiuXian02"].length = 3f;
        animation["ZhuaJinBi"].length = 2f;
        spider.AddComponent<SpiderCatchClip>();
        spider_control control = spider.AddComponent<spider_control>();
        control.SpiderAnimation = animation;
        control.selfTransform = spider.transform;
        control.SpiderTouchObj = Child(spider, "SpiderTouch");
        Box(control.SpiderTouchObj, new Vector3(3, 3, 3), true, "SpiderTouch", FlyerLayer);
        control.SpiderTouchObj.SetActive(false);
        return control;
    }

    // A prefab whose root carries a script, and a rigid body and a box when it is a thing on the table.
    static GameObject PrefabOf(string name, Type script, string tag, Vector3 box)
    {
        GameObject go = Engine.Prefab(name);
        if (tag != null) go.tag = tag;
        if (box != Vector3.zero)
        {
            go.AddComponent<Rigidbody>();
            Box(go, box, false, tag, CoinLayer);
            go.AddComponent<Renderer>();
        }
        if (script != null) go.AddComponent(script);
        return go;
    }

    // The prefabs and textures that GameAsset names, and Mover.
    static void Prefabs()
    {
        PrefabOf("JinBi", typeof(BCCoin), "Coin", new Vector3(2.6f, 0.4f, 2.6f));
        foreach (string c in Collections) PrefabOf("Collection_" + c, typeof(BCCollection), "Collection", new Vector3(1.5f, 1.5f, 1.5f));
        foreach (string t in Textures) Resources.Register("Tex_" + t, new Texture { name = "Tex_" + t });
        for (int i = 0; i < Scenes.Length; i++) ScenePrefabs(i, Scenes[i]);
        PrefabOf("Mover", typeof(SplineController), null, Vector3.zero);
    }

    // The sea floor's bubbles: they rise from both sides of the table to above it.
    static void Bubbles(SeaFloor sea)
    {
        sea.PaoPaoPre = new[] { Engine.Prefab("PaoPao") };
        sea.LeftRandomXStart = -14; sea.LeftRandomXFinished = -11;
        sea.RightRandomXStart = 11; sea.RightRandomXFinished = 14;
        sea.RandomY = -2; sea.RandomZStart = 0; sea.RandomZFinished = 20;
        sea.LeftRandomTargetX = -12; sea.RightRandomTargetX = 12; sea.TargetY = 25;
        sea.FrontRandomTargetZ = 5; sea.BackRandomTargetZ = 25;
        sea.FlyRandomTimeBegin = 3; sea.FlyRandomTimeEnd = 5;
    }

    static void ScenePrefabs(int id, string scene)
    {
        Type level = scene == "SouthPole" ? typeof(SouthPole) : scene == "SeaFloor" ? typeof(SeaFloor) : typeof(GameLevel);
        GameObject main = Engine.Prefab(scene + "Main");
        Animation animation = main.AddComponent<Animation>();
        // Its resting state, played whenever no other plays (GameLevel.PlaySceneDefault).
        animation.clip = new AnimationClip { name = "YiBanZhuangTai" };
        GameLevel gameLevel = (GameLevel)main.AddComponent(level);
        gameLevel.MyType = (SceneType)id;
        gameLevel.SceneAnimation = animation;
        gameLevel.IsButton = true;
        Fill(gameLevel);
        if (gameLevel is SeaFloor) Bubbles((SeaFloor)gameLevel);

        GameObject basket = Engine.Prefab(scene + "Basket");
        GameObject mouth = Child(basket, "BasketTrigger");
        Box(mouth, new Vector3(6, 2, 6), true, null, 0);
        drop_trigger trigger = mouth.AddComponent<drop_trigger>();
        Fill(trigger, "audGetCoin", 3);
        foreach (AudioSource source in trigger.audGetCoin) source.clip = new AudioClip { name = "GetCoin" };

        GameObject tongue = Engine.Prefab(scene + "Tongue");
        Box(Child(tongue, "Pusher", new Vector3(0, 1.5f, 4)), new Vector3(20, 3, 10), false, null, 0);

        GameObject tree = Engine.Prefab(scene + "Tree");
        Box(Child(tree, "Bowl"), new Vector3(3, 3, 3), false, null, 0);

        Engine.Prefab(scene + "Change");

        GameObject fly = Engine.Prefab(scene + "Fly");
        Box(fly, new Vector3(3, 3, 3), true, "ChangJingDongHua", FlyerLayer);
    }
}
