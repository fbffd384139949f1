/*
 * Runs the coin-pusher game as a single scene-level singleton. Awake sets up ads and analytics.
 * GameStart adds and wires the manager components and loads the reward tables, which are stored as
 * one JSON object per line. Update then drives a small state machine: GameLoading runs once, then
 * the game moves between CoinGame and Pause. Each CoinGame frame drains DropQueue, crediting
 * dropped objects as coins, experience or collections or queuing item IDs, and then handles at
 * most one entry of SpecialEventQueue, which triggers quakes, pushers, tornadoes, scene changes
 * and similar effects. Most random rewards use running weight totals built at load time and a roll
 * that picks the first total above it, while player progress lives in the shared DataPlayer and
 * DataCoin objects.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using GoogleMobileAds.Api;

/// <summary>
/// Singleton MonoBehaviour that owns the game state; other components reach it through Instance,
/// the static Share* managers created in GameStart and the static MyGameState.
/// </summary>
public class BCGameWorld : MonoBehaviour
{
    /// <summary>
    /// The instance.
    /// </summary>
    public static BCGameWorld Instance = null;

	/// <summary>
    /// The coin position.
    /// </summary>
    public Vector2 CoinPos;
    /// <summary>
    /// The level filled sprite.
    /// </summary>
    public UISprite LevelFilledSprite;
    /// <summary>
    /// The level label.
    /// </summary>
    public UILabel LevelLabel;
    /// <summary>
    /// The level back ground sprite.
    /// </summary>
    public UISprite LevelBackGroundSprite;
    /// <summary>
    /// The get player data.
    /// </summary>
    public DataPlayer GetDataPlayer
    {
        // Exposes the player data object fetched in Awake; it is null until Awake has run.
        get
        {
            return _DataPlayer;
        }
    }

    /// <summary>
    /// The level U.
    /// </summary>
    public GameObject LevelUIRoot;
    /// <summary>
    /// 关卡中奖物体上的gift.
    /// </summary>
    public GameObject GiftObj;
    /// <summary>
    /// The show taskobj.
    /// </summary>
    public GameObject ShowTaskobj;
    /// <summary>
    /// The tornado object.
    /// </summary>
    public GameObject TornadoObj;
    /// <summary>
    /// The god star object.
    /// </summary>
    public GameObject GodStarObj;

    #region 筐中金币数量
    /// <summary>
    /// The current coin in basket number.
    /// </summary>
    public int CurrentCoinInBasketNum;
    /// <summary>
    /// The coin in basket number.
    /// </summary>
    public int CoinInBasketNum = 30;
    #endregion
    #region 道法术物体
    /// <summary>
    /// The lightning object.
    /// </summary>
    public GameObject LightningObj;
    /// <summary>
    /// The sweat object.
    /// </summary>
    public GameObject SweatObj;
    #endregion

    #region 降雨参数
    /// <summary>
    /// The combo dictionary.
    /// </summary>
    private Dictionary<int, Combo> _ComboDic = new Dictionary<int, Combo>();
    /// <summary>
    /// The scene fly delta time array.
    /// </summary>
    public int[] SceneFlyDeltaTimeArray;
    /// <summary>
    /// The scene fly create count.
    /// </summary>
    private int _SceneFlyCreateCount;

    /// <summary>
    /// The scene fly time max.
    /// </summary>
    private int _SceneFlyTimeMax;

    /// <summary>
    /// The calculate next fly.
    /// </summary>
    private bool _CalculateNextFly;
    /// <summary>
    /// The scene fly time.
    /// </summary>
    private float _SceneFlyTime;
    /// <summary>
    /// The scene fly weight array.
    /// </summary>
    public int[] SceneFlyWeightArray;
    /// <summary>
    /// The scene fly create all weight.
    /// </summary>
    public int SceneFlyCreateAllWeight;
    #endregion

    /// <summary>
    /// The share BCO bj manger.
    /// </summary>
    public static BCObjManager ShareBCObjManger;
    /// <summary>
    /// The share game scene manage.
    /// </summary>
    public static BCSceneManage ShareGameSceneManage;
    /// <summary>
    /// The state of my game.
    /// </summary>
    public static GameState MyGameState;
    /// <summary>
    /// The share player controller.
    /// </summary>
    public static BCPlayerController SharePlayerController;
    /// <summary>
    /// The share achievement.
    /// </summary>
    public static BCAchievementManage ShareAchievement;
    /// <summary>
    /// The share task manage.
    /// </summary>
    public static BCTaskManage ShareTaskManage;
    /// <summary>
    /// The share shop manange.
    /// </summary>
    public static BCShopManange ShareShopManange;

    #region 金币和收集品投放坐标
    /// <summary>
    /// The reward coin position array.
    /// </summary>
    public Vector3[] RewardCoinPosArray;
    #endregion
    #region Tongue
    /// <summary>
    /// The game tongue.
    /// </summary>
    public Transform GameTongue;
    /// <summary>
    /// The tongue speed.
    /// </summary>
    public int TongueSpeed;
    /// <summary>
    /// The tongue acc.
    /// </summary>
    public int TongueAcc;
    /// <summary>
    /// The tongue speed time.
    /// </summary>
    public float TongueSpeedTime;
    /// <summary>
    /// The tongue speed.
    /// </summary>
    private int _TongueSpeed;
    /// <summary>
    /// The tongue backward.
    /// </summary>
    public float TongueBackward;
    /// <summary>
    /// The tongue long.
    /// </summary>
    public float TongueLong;
    /// <summary>
    /// The real tongue side.
    /// </summary>
    private float _RealTongueSide;
    /// <summary>
    /// The tongue forward.
    /// </summary>
    public float TongueForward;
    /// <summary>
    /// The tongue state.
    /// </summary>
    public bool TongueState;
    /// <summary>
    /// The is tongue speed.
    /// </summary>
    private bool _IsTongueSpeed;
    /// <summary>
    /// The speed time.
    /// </summary>
    private float _SpeedTime;
    /// <summary>
    /// The long tongue number.
    /// </summary>
    private int _LongTongueNum;
    /// <summary>
    /// The super tongue number.
    /// </summary>
    private int _SuperTongueNum;
    /// <summary>
    /// The super tongue side.
    /// </summary>
    public float SuperTongueSide;
    #endregion

    #region Basket
    /// <summary>
    /// The game basket.
    /// </summary>
    public Transform GameBasket;
    /// <summary>
    /// The speed of the basket.
    /// </summary>
    public float BasketSpeed;
    /// <summary>
    /// The basket right.
    /// </summary>
    public float BasketRight;
    /// <summary>
    /// The basket left.
    /// </summary>
    public float BasketLeft;
    /// <summary>
    /// The basket state.
    /// </summary>
    public bool BasketState;
    #endregion

    #region 技能碗和碗仪式特效
    /// <summary>
    /// The game tree.
    /// </summary>
    public GameObject GameTree;
    /// <summary>
    /// The is tree up.
    /// </summary>
    private bool _IsTreeUp;
    #endregion

    #region 金币数据
    /// <summary>
    /// The coin root node.
    /// </summary>
    public GameObject CoinRoot;
    /// <summary>
    /// The data coin.
    /// </summary>
    private DataCoin _DataCoin;
    /// <summary>
    /// The data player.
    /// </summary>
    private DataPlayer _DataPlayer;
    /// <summary>
    /// The fury object.
    /// </summary>
    public GameObject FuryObj;
    #endregion

    #region 关卡生物参数
    #region 蜘蛛
    /// <summary>
    /// The all scene fly weight.
    /// </summary>
    private int _AllSceneFlyWeight;
    #endregion
    #region 彩蛋
    /// <summary>
    /// The color coin drop total weight.
    /// </summary>
    private int _ColorCoinDropTotalWeight;
    /// <summary>
    /// The color coin drop dic.
    /// </summary>
    private Dictionary<int, int> _ColorCoinDropDic = new Dictionary<int, int>();
    /// <summary>
    /// The color coin drop list.
    /// </summary>
    private List<int> _ColorCoinDropList = new List<int>();
    #endregion
    /// <summary>
    /// The spider control.
    /// </summary>
    public spider_control SpiderControl;
    /// <summary>
    /// The egg pre object.
    /// </summary>
    public GameObject EggPreObj;
    /// <summary>
    /// The egg current object.
    /// </summary>
    public GameObject EggCurrentObj;
    /// <summary>
    /// The egg from.
    /// </summary>
    public Vector3 EggFrom;
    /// <summary>
    /// The egg to.
    /// </summary>
    public Vector3 EggTo;
    /// <summary>
    /// The move pre.
    /// </summary>
    public GameObject _MovePre;
    /// <summary>
    /// The move object.
    /// </summary>
    private GameObject _MoveObj;
    /// <summary>
    /// Effect prefab spawned twice per quake, at x = -11 and x = 11, each copy destroyed after two
    /// seconds.
    /// </summary>
    public GameObject EarthquakeObj;
    /// <summary>
    /// The fly object.
    /// </summary>
    private GameObject _FlyObj;

    /// <summary>
    /// The fly path.
    /// </summary>
    public GameObject[] FlyPath;

    /// <summary>
    /// The spline controller.
    /// </summary>
    public SplineController _SplineController;
    #endregion

    /// <summary>
    /// The coin camera.
    /// </summary>
    public GameObject CoinCamera;

    #region 初场金币生成参数
    /// <summary>
    /// The initial special coin type.
    /// </summary>
    public string[] InitialSpecialCoinType;
    /// <summary>
    /// The initial special coin position.
    /// </summary>
    public Vector3[] InitialSpecialCoinPosition;
    /// <summary>
    /// The initial collection type.
    /// </summary>
    public string[] InitialCollectionType;
    /// <summary>
    /// The initial collection position.
    /// </summary>
    public Vector3[] InitialCollectionPosition;
    #endregion

    #region 关卡参数
    /// <summary>
    /// The rest scene time.
    /// </summary>
    private float _RestSceneTime;
    /// <summary>
    /// The game main scene.
    /// </summary>
    public Transform GameMainScene;
    /// <summary>
    /// The current game level.
    /// </summary>
    private GameLevel _CurrentGameLevel;
    /// <summary>
    /// The is lighting.
    /// </summary>
    private bool _IsLighting;
    /// <summary>
    /// The coin light array.
    /// </summary>
    private Collider[] _CoinLightArray;
    /// <summary>
    /// The explosion position.
    /// </summary>
    public Vector3 ExplosionPos;
    /// <summary>
    /// The force radius.
    /// </summary>
    public float ForceRadius;
    /// <summary>
    /// The force.
    /// </summary>
    public float Force;
    /// <summary>
    /// The mask.
    /// </summary>
    private int _Mask;
    /// <summary>
    /// The is tornado.
    /// </summary>
    private bool _IsTornado;
    /// <summary>
    /// The is big coin.
    /// </summary>
    public bool IsBigCoin;
    #endregion
    #region 地面参数
    /// <summary>
    /// The coin tornado array.
    /// </summary>
    private Collider[] _CoinTornadoArray;
    /// <summary>
    /// The torque.
    /// </summary>
    private Vector3 _Torque;
    /// <summary>
    /// The is shaking.
    /// </summary>
    private bool _IsShaking;
    /// <summary>
    /// The two side.
    /// </summary>
    private bool _TwoSide;
    /// <summary>
    /// The right collide.
    /// </summary>
    public GameObject LeftCollide, RightCollide;
    /// <summary>
    /// The coin object.
    /// </summary>
    private GameObject _CoinObj;
    /// <summary>
    /// The paw start.
    /// </summary>
    public Transform PawStart;
    #endregion

    /// <summary>
    /// The mini.
    /// </summary>
    private MiniItween _Mini;
    /// <summary>
    /// The scene button.
    /// </summary>
    private bool _SceneButton;

    /// <summary>
    /// The coin rain x.
    /// </summary>
    private float _CoinRainX;
    /// <summary>
    /// The coin rain z.
    /// </summary>
    private float _CoinRainZ;
    /// <summary>
    /// The coin rain position.
    /// </summary>
    private Vector3 _CoinRainPos;
    /// <summary>
    /// The coin rain y.
    /// </summary>
    public float CoinRainY;

    #region 熊粥小游戏参数
    /// <summary>
    /// The bear game root.
    /// </summary>
    public GameObject BearGameRoot;
    /// <summary>
    /// The coin game root.
    /// </summary>
    public GameObject CoinGameRoot;
    /// <summary>
    /// The bear scene time.
    /// </summary>
    public float BearSceneTime;
    /// <summary>
    /// The bear game root name.
    /// </summary>
    public string BearGameRootName;
    /// <summary>
    /// The holder.
    /// </summary>
    private GameObject _BearGamePre;
    /// <summary>
    /// The holder.
    /// </summary>
    private GameObject _BearGameAllObj;
    #endregion

    #region 金币增长参数
    /// <summary>
    /// The get time.
    /// </summary>
    private int _AddCoinOneTime;
    /// <summary>
    /// The update coin time.
    /// </summary>
    private bool _ShowCoinTimeUI;
    /// <summary>
    /// The on line coin.
    /// </summary>
    private int _OnLineCoin;
    /// <summary>
    /// The last coin time.
    /// </summary>
    private float _LastCoinTime;
    /// <summary>
    /// The coin time.
    /// </summary>
    private float _CoinTime;
    #endregion

    #region 彩蛋时间
    /// <summary>
    /// The egg time.
    /// </summary>
    private int _EggTime;
    /// <summary>
    /// The in egg time.
    /// </summary>
    private bool _InEggTime;
    #endregion

    #region 蜘蛛属性
    /// <summary>
    /// The can spider move.
    /// </summary>
    public bool CanSpiderMove;
    /// <summary>
    /// The volcano stay time.
    /// </summary>
    public float VolcanoStayTime;
    /// <summary>
    /// The tomb staty time.
    /// </summary>
    public float TombStatyTime;
    /// <summary>
    /// The red staty time.
    /// </summary>
    public float RedStatyTime;
    /// <summary>
    /// The pyramid staty time.
    /// </summary>
    public float PyramidStatyTime;
    /// <summary>
    /// The other spider.
    /// </summary>
    public float OtherSpider;

    /// <summary>
    /// The special coin fall for new one.
    /// </summary>
    public float SpecialCoinFallForNewOne;
    /// <summary>
    /// The collection fall for new one.
    /// </summary>
    public float CollectionFallForNewOne;

    /// <summary>
    /// 2连击几率.
    /// </summary>
    public float DropFor2Coin;
    #endregion

    #region 中奖物体参数
    /// <summary>
    /// The drop queue.
    /// </summary>
    public Queue<GameObject> DropQueue;

    /// <summary>
    /// The fall drop coin number.
    /// </summary>
    private int _FallDropCoinNum;
    /// <summary>
    /// The got drop coin number.
    /// </summary>
    private int _GotDropCoinNum;

    #endregion

    #region 特殊物体参数
    /// <summary>
    /// The special event queue.
    /// </summary>
    public Queue<int> SpecialEventQueue;
    #endregion

    #region 界面部分
    /// <summary>
    /// The level effect object.
    /// </summary>
    public GameObject LevelEffectObj;
    /// <summary>
    /// The level U pos.
    /// </summary>
    public Vector3 LevelUPEffectPos;
    #endregion

    #region 连击参数
    /// <summary>
    /// The tem.
    /// </summary>
    private BCGameObj _Tem;

    /// <summary>
    /// The last drop time.
    /// </summary>
    private float _LastDropTime;
    /// <summary>
    /// The frist drop time.
    /// </summary>
    private float _FristDropTime;
    #endregion

    #region 各场景参数
    /// <summary>
    /// The scene friction.
    /// </summary>
    public float[] SceneFriction;
    /// <summary>
    /// The table.
    /// </summary>
    public PhysicMaterial Table;
    #endregion

    /// <summary>
    /// The drop count.
    /// </summary>
    private int _DropCount;

    /// <summary>
    /// The drop time.
    /// </summary>
    private float _DropTime;

    /// <summary>
    /// The delta comboDrop.
    /// </summary>
    private int _DeltaComboDrop;

    public int _LastComboIndex;
    /// <summary>
    /// The combo time.
    /// </summary>
    private bool _ComboTime;

    /// <summary>
    /// The delta time.
    /// </summary>
    public float DeltaTime;
    /// <summary>
    /// The combo standard array.
    /// </summary>
    public int[] ComboStandardArray;
    #region 广告参数

    /// <summary>
    /// To the view.
    /// </summary>
    private BannerView View;
    /// <summary>
    /// The interstitial.
    /// </summary>
    private InterstitialAd interstitial;

    #endregion
    /// <summary>
    /// The scene fly object I.
    /// </summary>
    private int _SceneFlyObjID;

    /// <summary>
    /// The need coin time.
    /// </summary>
    private bool _NeedCoinTime;
    /// <summary>
    /// The last register coin time.
    /// </summary>
    private float _LastRegisterCoinTime;
    /// <summary>
    /// The delta coin number.
    /// </summary>
    private int _DeltaCoinNum;

    /// <summary>
    /// 各金币下落权重区间列表.
    /// </summary>
    private List<int> _FallDropCollectionWeightList = new List<int>();
    /// <summary>
    /// 各道具下落权重区间列表.
    /// </summary>
    private List<int> _FallDropSpecialCoinWeightList = new List<int>();
    /// <summary>
    /// 金币下落ID字典.
    /// </summary>
    private Dictionary<int, int> _FallDropCollectionRewardIDDic = new Dictionary<int, int>();
    /// <summary>
    /// 道具下落ID列表.
    /// </summary>
    private Dictionary<int, int> _FallDropSpecialCoinRewardIDDic = new Dictionary<int, int>();
    /// <summary>
    /// The all fall drop collection weight.
    /// </summary>
    private int _AllFallDropCollectionWeight;
    /// <summary>
    /// The all fall drop special coin weight.
    /// </summary>
    private int _AllFallDropSpecialCoinWeight;
    /// <summary>
    /// The is coin time.
    /// </summary>
    private bool _IsCoinTime = true;

    /// <summary>
    /// The level UP dic.
    /// </summary>
    public Dictionary<int, LevelUPReward> LevelUpDic = new Dictionary<int, LevelUPReward>();

    /// <summary>
    /// The last level.
    /// </summary>
    private int _LastLevel;

    /// <summary>
    /// The next level.
    /// </summary>
    private int _NextLevel = 2;
    /// <summary>
    /// The combo1 weight.
    /// </summary>
    private List<int> _Combo1Weight;

    /// <summary>
    /// The scene fly weight dic.
    /// </summary>
    public Dictionary<int, List<int>> SceneFlyWeightDic = new Dictionary<int, List<int>>();
    /// <summary>
    /// The scene fly dic.
    /// </summary>
    public Dictionary<int, SceneFlyReward> SceneFlyDic = new Dictionary<int, SceneFlyReward>();
    /// <summary>
    /// The combo2 weight.
    /// </summary>
    private List<int> _Combo2Weight;
    /// <summary>
    /// The combo3 weight.
    /// </summary>
    private List<int> _Combo3Weight;
    /// <summary>
    /// The combo4 weight.
    /// </summary>
    private List<int> _Combo4Weight;
    /// <summary>
    /// The combo5 weight.
    /// </summary>
    private List<int> _Combo5Weight;
    /// <summary>
    /// Stage of the super-tongue coin rain. SuperLongTongueAddCoin resets it to State1 and advances
    /// it one stage per row, and its integer value sets the row's z position (State1 = 0 gives z 9,
    /// State6 = 5 gives z -11).
    /// </summary>
    public CoinMode cm = CoinMode.State1;//金币大雨模式
    /// <summary>
    /// The more coin for shake state.
    /// </summary>
    private bool _MoreCoinForShakeState;

    /// <summary>
    /// The last state.
    /// </summary>
    public static GameState LastState;

    /// <summary>
    /// The fly gift.
    /// </summary>
    private bool _FlyGift;
    /// <summary>
    /// The coin drop angle weight.
    /// </summary>
    private List<int> CoinDropAngleWeight;
    /// <summary>
    /// The number of banner loads.
    /// </summary>
    private int bannerLoadCount;
    /// <summary>
    /// The number of interstitial loads.
    /// </summary>
    private int interstitialLoadCount;

    /// <summary>
    /// The face time.
    /// </summary>
    private float _FaceTime;
    /// <summary>
    /// Count of register coins already added by the running AddRegisterCoinNum coroutine; it is
    /// reset to zero each time that coroutine starts.
    /// </summary>
    private int _CoinIndexRes;

    #region 金币掉落参数

    /// <summary>
    /// The coin roof y.
    /// </summary>
    private Vector3 _CoinRo = new Vector3(0, -45, 0);
    /// <summary>
    /// Zero rotation used for coins spawned in rows or reward batches, while _CoinRo above turns
    /// special coins by -45 degrees around y.
    /// </summary>
    private Vector3 _CoinRoCom = new Vector3(0, 0, 0);
    /// <summary>
    /// The zero.
    /// </summary>
    private Quaternion _Zero = Quaternion.Euler(Vector3.zero);
    /// <summary>
    /// The self position.
    /// </summary>
    private Vector3 _SelfPos = new Vector3(0f, 2.5f, 6f);
    #endregion

    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        // Ad loading starts first; on Android and iPhone it requests a banner and an interstitial,
        // and on any other platform both calls return without loading anything.
        ShowBanner();
        ShowAds();
        // Instance is set before the data controllers are read, but the Share* managers it exposes
        // stay null until GameStart runs.
        Instance = this;
        // Coin layout and player progress come from the controller singletons; the rest of the
        // class reads and writes these same objects, and OnApplicationQuit saves them.
        _DataCoin = DataCoinController.getInstance().getDataCoin();
        _DataPlayer = DataPlayerController.getInstance().getDataPlayer();
        // The level bar stays hidden until GameStart has filled it from the level table.
        LevelUIRoot.gameObject.SetActive(false);
        this.gameObject.AddComponent<BCResourcesLoader>();
		//TalkingDataGA

        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "ANDROID");

		// Registers an anonymous analytics account keyed by the device ID and reports the saved
		// player level.
		TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
		account.SetAccountType(AccountType.ANONYMOUS);
		account.SetLevel(_DataPlayer.Level);

        // Initialises the video-ad SDK with one app ID per platform.
        Vungle.init("YOUR_VUNGLE_ANDROID_APP_ID", "YOUR_VUNGLE_IOS_APP_ID", string.Empty);
    }

    #region playsound
    /// <summary>
    /// Plays the praise sound for combo levels 1 to 5, from Nice up to Perfect; any other value
    /// plays nothing.
    /// </summary>
    private void PlaySound(int i)
    {
        if (i == 1)
        {
            BCSoundPlayer.Play(MusicEnum.Nice);
        }
        else if (i == 2)
        {
            BCSoundPlayer.Play(MusicEnum.Good);
        }
        else if (i == 3)
        {
            BCSoundPlayer.Play(MusicEnum.Cool);
        }
        else if (i == 4)
        {
            BCSoundPlayer.Play(MusicEnum.Great);
        }
        else if (i == 5)
        {
            BCSoundPlayer.Play(MusicEnum.Perfect);
        }
    }
    #endregion
    #region cameraset
    /// <summary>
    /// Places the camera for the coin table at (0, 35, -47) with a 30 degree pitch, the same pitch
    /// that CameraShaking jitters around and RsetCamera restores.
    /// </summary>
    private void CoinGameCamera()
    {
        CoinCamera.transform.position = new Vector3(0, 35, -47);
        CoinCamera.transform.rotation = Quaternion.Euler(new Vector3(30, 0, 0));
    }

    /// <summary>
    /// Places the camera for the bear mini game after cancelling any repeating CameraShaking, which
    /// would otherwise keep overwriting the rotation.
    /// </summary>
    private void BearGameCamera()
    {
        CancelInvoke("CameraShaking");
        CoinCamera.transform.position = new Vector3(0, 24.8f, -53.8f);
        CoinCamera.transform.rotation = Quaternion.Euler(new Vector3(17.7f, 0, 0));
    }
    #endregion
    /// <summary>
    /// Games the start.
    /// </summary>
    public void GameStart()
    {
        // All six managers are added before any of them is initialised, so every static Share*
        // field is already set when the Init calls below run.
        ShareGameSceneManage = this.gameObject.AddComponent<BCSceneManage>();
        SharePlayerController = this.gameObject.AddComponent<BCPlayerController>();
        ShareBCObjManger = this.gameObject.AddComponent<BCObjManager>();
        ShareAchievement = this.gameObject.AddComponent<BCAchievementManage>();
        ShareTaskManage = this.gameObject.AddComponent<BCTaskManage>();
        ShareShopManange = this.gameObject.AddComponent<BCShopManange>();

        ShareGameSceneManage.InitWithGameWorld(this);
        ShareBCObjManger.InitWithGameWorld(this);
        SharePlayerController.InitWithGameWorld(this);
        ShareAchievement.InitWithGameWorld(this);
        ShareShopManange.InitWithBCGameWorld(this);
        // Selling a collection from the UI reaches PlayerSellCollection through this event
        // registration.
        UIManager.RegisterUIEventHander(UIEventType.SellCollection, PlayerSellCollection);

        // Loads the combo, level-up and scene-fly tables; the level table must be loaded before
        // the level bar is filled further down.
        InitCobo();
        InitLevelup();
        InitSceneFlyReward();

        CoinGameCamera();

        // Builds the cumulative weight lists for egg coins and for fall-drop rewards.
        InitColorCoinDrop();
        InitFallDropReward();
        DropQueue = new Queue<GameObject>();
        SpecialEventQueue = new Queue<int>();
        // The tongue starts with its normal return limit and base speed; Loop switches the limit
        // when long or super tongue charges are waiting.
        _RealTongueSide = TongueBackward;
        _TongueSpeed = TongueSpeed;
        _IsTongueSpeed = false;
        _SceneButton = false;
        GameTree.SetActive(false);
        // Layer mask selecting layer 11 only, used by the OverlapSphere queries in Lighting and
        // Tornado.
        _Mask = 1 << 11;

        // Below 80 coins the free-coin timer is armed and its UI shown; CoinCount then grants
        // coins over time until the balance reaches 80.
        if (_DataPlayer.Coin < 80)
        {
            _AddCoinOneTime = 1;
            _ShowCoinTimeUI = true;
        }
        else
        {
            _AddCoinOneTime = 0;
            _ShowCoinTimeUI = false;
        }

        _IsLighting = false;
        _IsTornado = false;
        _IsShaking = false;
        _TwoSide = false;
        _LastRegisterCoinTime = Time.time;
        // Setting CoinTime to -1 differs from its default 0, so the setter sends an UpdateCoinTime
        // notification.
        CoinTime = -1;

        ShareTaskManage.InitWithGameWorld(this);
        // The Mover prefab is the carrier that SceneFly instantiates for each scene flyer; without
        // it SceneFly returns at once.
        _MovePre = Resources.Load("Mover") as GameObject;

        // Collection bonuses are applied before the scene is loaded, so the stay-time bonuses are
        // already set when ChangeScene calls GetSceneTime.
        InitAllCollection();
        // Restores the saved scene without the transition effect, which assigns _CurrentGameLevel
        // immediately; the bSpecailEvent line below depends on that.
        ChangeScene(_DataPlayer.SceneID, false);
        // _DropTime feeds the idle animation in Update, which plays after 60 seconds without a
        // counted drop.
        _DropTime = Time.time;
        // Rebuilds the saved coins and collections, and places the initial layout on the first
        // load.
        ChangeAllSceneCoinAndCollection();

        LevelUIRoot.gameObject.SetActive(true);

        // Making _LastLevel differ from the current level forces the first GetCoinDropAngle call
        // to build its weight list.
        _LastLevel = _DataPlayer.Level - 1;

        // _NextLevel is the level whose threshold the bar fills toward, capped at 300.
        if (_DataPlayer.Level < 300)
        {
            _NextLevel = _DataPlayer.Level + 1;
        }
        else
        {
            _NextLevel = 300;
        }

        // The fill is the progress between the previous and next thresholds: with thresholds 100
        // and 160 and 130 experience it is (130 - 100) / 60 = 0.5. The level table must hold both
        // _NextLevel - 1 and _NextLevel.
        LevelFilledSprite.fillAmount = (_DataPlayer.Exp - LevelUpDic[_NextLevel - 1].Exp) * 1.0f / (LevelUpDic[_NextLevel].Exp - LevelUpDic[_NextLevel - 1].Exp);
        LevelLabel.text = "LV" + _DataPlayer.Level.ToString();

        // A saved stay of 25 seconds or more resumes inside the scene event window at 30 seconds
        // with the event flagged as running; a shorter stay restarts the scene clock at zero.
        if (_DataPlayer.SceneTime >= 25f)
        {
            _DataPlayer.SceneTime = 30f;
            _CurrentGameLevel.bSpecailEvent = true;
        }
        else
        {
            _DataPlayer.SceneTime = 0f;
        }

        // The last entry of the flight schedule also serves as its repeat period once the schedule
        // runs out; Update adds it to that entry after each later flight.
        _SceneFlyTimeMax = SceneFlyDeltaTimeArray[SceneFlyDeltaTimeArray.Length - 1];

        InitUI();

        // On the next frame Update sees GameLoading, does the one-time welcome handling and
        // switches to Pause.
        MyGameState = GameState.GameLoading;
    }


    /// <summary>
    /// Inits the U.
    /// </summary>
    private void InitUI()
    {
        // Instantiates the game UI prefab at the origin; the instance is not stored in any field.
        GameObject gameUIPre = Resources.Load("GameUINew") as GameObject;
        GameObject gameUI = Instantiate(gameUIPre, Vector3.zero, Quaternion.identity) as GameObject;
    }

    #region 长舌物体
    /// <summary>
    /// Longs the tongue.
    /// </summary>
    public void LongTongue()
    {
        // Adds one long-tongue charge; Loop spends one each time the tongue turns at its forward
        // limit while no super charge is waiting.
        _LongTongueNum++;
    }

    /// <summary>
    /// Supers the long tongue.
    /// </summary>
    public void SuperLongTongue()
    {
        // Adds one super-tongue charge; Loop spends these before long charges, and each one also
        // starts the SuperLongTongueAddCoin coin rows.
        _SuperTongueNum++;
    }
    #endregion

    #region 舌头加速道具
    /// <summary>
    /// Speeds the tongue.
    /// </summary>
    public void SpeedTongue()
    {
        // Switches to the boosted speed and restarts the timer, so a second boost during the first
        // extends it to TongueSpeedTime from now instead of stacking.
        _TongueSpeed = TongueAcc;
        CancelInvoke("FinishSpeedTongue");
        Invoke("FinishSpeedTongue", TongueSpeedTime);
    }

    /// <summary>
    /// Finishs the speed tongue.
    /// </summary>
    private void FinishSpeedTongue()
    {
        // Returns the tongue to the base TongueSpeed.
        _TongueSpeed = TongueSpeed;
    }
    #endregion

    #region 技能碗和碗仪式特效(暂时保留)
    /// <summary>
    /// Trees up.
    /// </summary>
    public void TreeUp()
    {
        // While the tree is already up, the event is pushed back onto SpecialEventQueue, so it
        // runs again once TreeDown has cleared the flag.
        if (_IsTreeUp)
        {
            SpecialEventQueue.Enqueue((int)BCGameObjMapping.Tree);
            return;
        }

        _IsTreeUp = true;

        // The rising sound depends on the current scene type; other scene types play no sound.
        if (_CurrentGameLevel.MyType == SceneType.RainForest)
        {
            BCSoundPlayer.Play(MusicEnum.TreeUp);
        }
        else if (_CurrentGameLevel.MyType == SceneType.Tomb)
        {
            BCSoundPlayer.Play(MusicEnum.Tombstone);
        }
        else if (_CurrentGameLevel.MyType == SceneType.RedLotus)
        {
            BCSoundPlayer.Play(MusicEnum.Pillar);
        }
        else if (_CurrentGameLevel.MyType == SceneType.Volcano)
        {
            BCSoundPlayer.Play(MusicEnum.Rock);
        }
        else if (_CurrentGameLevel.MyType == SceneType.Pyramid)
        {
            BCSoundPlayer.Play(MusicEnum.Brick);
        }

        PlayAnimations(GameAniType.KaiXin);
        // Pending TreeDown and TreeActive calls from an earlier cycle are cancelled; a TreeActive
        // left from the last lowering would otherwise hide the tree right after it rises again.
        CancelInvoke("TreeDown");
        CancelInvoke("TreeActive");
        GameTree.SetActive(true);
        // Raises the tree to (0, 2.5, -7) over two seconds and lowers it again seven seconds after
        // this call.
        MiniItween.MoveTo(GameTree, new Vector3(0, 2.5f, -7), 2f, MiniItween.EasingType.Linear);
        Invoke("TreeDown", 7f);
    }
    /// <summary>
    /// Trees down.
    /// </summary>
    public void TreeDown()
    {
        // The flag is cleared as soon as lowering begins, so a new tree event can start before the
        // object is hidden.
        _IsTreeUp = false;
        MiniItween.MoveTo(GameTree, new Vector3(0, -10, -7), 2F, MiniItween.EasingType.Linear);

        if (_CurrentGameLevel.MyType == SceneType.RainForest)
        {
            BCSoundPlayer.Play(MusicEnum.TreeUp);
        }
        else if (_CurrentGameLevel.MyType == SceneType.Tomb)
        {
            BCSoundPlayer.Play(MusicEnum.Tombstone);
        }
        else if (_CurrentGameLevel.MyType == SceneType.RedLotus)
        {
            BCSoundPlayer.Play(MusicEnum.Pillar);
        }
        else if (_CurrentGameLevel.MyType == SceneType.Volcano)
        {
            BCSoundPlayer.Play(MusicEnum.Rock);
        }
        else if (_CurrentGameLevel.MyType == SceneType.Pyramid)
        {
            BCSoundPlayer.Play(MusicEnum.Brick);
        }
        // Hides the tree 2.1 seconds later, just after the two-second lowering tween has ended.
        Invoke("TreeActive", 2.1f);
    }

    private void TreeActive()
    {
        GameTree.SetActive(false);
    }
    #endregion

    #region 中奖物体
    /// <summary>
    /// Inits the fall drop reward.
    /// </summary>
    private void InitFallDropReward()
    {
        #region 金币掉落
        // Each line of the text asset is one JSON FallDropInfo; the ID-to-RewardID map and the
        // running weight total grow line by line. Weights 5, 3 and 2 give the list 5, 8, 10 and a
        // total of 10.
        TextAsset txt = Resources.Load("FallDropCollection", typeof(TextAsset)) as TextAsset;

        string readStr;

        FallDropInfo fallDropInfo;

        int index = 0;

        using (StreamReader stream = new StreamReader(new MemoryStream(txt.bytes)))
        {
            while ((readStr = stream.ReadLine()) != null)
            {
                fallDropInfo = JsonFx.Json.JsonReader.Deserialize<FallDropInfo>(readStr);
                _FallDropCollectionRewardIDDic.Add(fallDropInfo.ID, fallDropInfo.RewardID);
                _AllFallDropCollectionWeight += fallDropInfo.Weight;
                _FallDropCollectionWeightList.Add(_AllFallDropCollectionWeight);
                index++;
            }
        }
        #endregion

        #region 道具掉落
        // The special-coin table is read the same way into its own map, list and total.
        txt = Resources.Load("FallDropSpecialCoin", typeof(TextAsset)) as TextAsset;
        index = 0;

        using (StreamReader stream = new StreamReader(new MemoryStream(txt.bytes)))
        {
            while ((readStr = stream.ReadLine()) != null)
            {
                fallDropInfo = JsonFx.Json.JsonReader.Deserialize<FallDropInfo>(readStr);
                _FallDropSpecialCoinRewardIDDic.Add(fallDropInfo.ID, fallDropInfo.RewardID);
                _AllFallDropSpecialCoinWeight += fallDropInfo.Weight;
                _FallDropSpecialCoinWeightList.Add(_AllFallDropSpecialCoinWeight);
                index++;
            }
        }
        #endregion

    }
    #endregion
    #region 中奖物体掉落获得ID
    /// <summary>
    /// Weighted pick: rolls an integer from 0 up to the total weight and returns the reward of the
    /// first entry whose running total is above the roll, so with totals 5, 8, 10 a roll of 6
    /// selects entry 1. The reward map is read by position, so the table's IDs are expected to run
    /// 0, 1, 2 in line order.
    /// </summary>
    private int GetFallDropCollectionID()
    {
        int random = UnityEngine.Random.Range(0, _AllFallDropCollectionWeight);//0~
        int MaxWeight = _FallDropCollectionWeightList.Count;
        for (int i = 0; i < MaxWeight; i++)
        {
            if (random < _FallDropCollectionWeightList[i])
            {
                return _FallDropCollectionRewardIDDic[i];
            }
        }
        // Reached only when no running total exceeds the roll, for example when every weight is
        // zero; the last entry is used then.
        return _FallDropCollectionRewardIDDic[MaxWeight - 1];

    }

    /// <summary>
    /// The same weighted pick over the special-coin table; FallDropCoinNum uses it to choose the
    /// coin to convert.
    /// </summary>
    private int GetFallDropSpecialCoinID()
    {
        int random = UnityEngine.Random.Range(0, _AllFallDropSpecialCoinWeight);
        int MaxWeight = _FallDropSpecialCoinWeightList.Count;
        for (int i = 0; i < MaxWeight; i++)
        {
            if (random < _FallDropSpecialCoinWeightList[i])
            {
                return _FallDropSpecialCoinRewardIDDic[i];
            }
        }
        return _FallDropSpecialCoinRewardIDDic[MaxWeight - 1];

    }
    #endregion

    #region 掉落物品参数
    /// <summary>
    /// Gets or sets the fall drop coin number.
    /// </summary>
    /// <value>The fall drop coin number.</value>
    public int FallDropCoinNum
    {
        get
        {
            return _FallDropCoinNum;
        }
        // Every 30th count resets the counter and asks the object manager to change a coin into a
        // weighted-random special coin.
        set
        {
            _FallDropCoinNum = value;
            if (_FallDropCoinNum >= 30)
            {
                _FallDropCoinNum = 0;
                ShareBCObjManger.ChangeCoin(GetFallDropSpecialCoinID());
            }
        }
    }
    /// <summary>
    /// Gets or sets the got drop coin number.
    /// </summary>
    /// <value>The got drop coin number.</value>
    public int GotDropCoinNum
    {
        get
        {
            return _GotDropCoinNum;
        }
        // ProcessDropObj adds one per collected coin; at 30 the counter restarts, and if the
        // object manager allows another collection, one weighted-random collection is spawned at
        // the first reward position.
        set
        {
            _GotDropCoinNum = value;
            if (_GotDropCoinNum >= 30)
            {
                _GotDropCoinNum = 0;
                if (ShareBCObjManger.CanAddCollection())
                {
                    ShareBCObjManger.BCGameObjFactory(GetFallDropCollectionID(), RewardCoinPosArray[0], Vector3.zero, Vector3.zero);
                }
            }
        }
    }

    /// <summary>
    /// Gets or sets the drop count. Resetting it to zero rewards the reached combo.
    /// </summary>
    /// <value>The drop count.</value>
    public int dropCount
    {
        get
        {
            return _DropCount;
        }
        // Writing zero ends a combo streak and pays it out; writing any other value continues the
        // streak.
        set
        {
            // On reset, the old count is checked against the six thresholds, and the index of the
            // first threshold it stays below is the combo level. With thresholds 3, 6, 10, 15, 20,
            // 25, a streak of 7 stops at index 2 and earns combo 2, while a streak of 2 stops at
            // index 0 and earns nothing.
            if (_DropCount != value && value == 0)
            {
                for (int comboLevel = 0; comboLevel < 6; comboLevel++)
                {
                    if (_DropCount < ComboStandardArray[comboLevel])
                    {
                        if (comboLevel != 0)
                        {
                            UIManager.UIEventNotify(UIEventType.ShowComBo, new UIEventParam(comboLevel));
                            RewardCombo(comboLevel);
                            ShareAchievement.CheckCoinAchievement(AchievementType.Combo, comboLevel);
                        }
                        _DropCount = value;
                        return;
                    }
                }
                // The streak reached every threshold, so it is paid as the top combo level 5.
                _DropCount = 0;
                UIManager.UIEventNotify(UIEventType.ShowComBo, new UIEventParam(5));
                ShareAchievement.CheckCoinAchievement(AchievementType.Combo, 5);
                RewardCombo(5);
                return;
            }
            // A streak that goes past the last threshold is paid at level 5 at once and restarted;
            // the field is written directly, so the reset branch above does not pay a second time.
            _DropCount = value;
            if (_DropCount > ComboStandardArray[5])
            {
                _DropCount = 0;
                UIManager.UIEventNotify(UIEventType.ShowComBo, new UIEventParam(5));
                ShareAchievement.CheckCoinAchievement(AchievementType.Combo, 5);
                RewardCombo(5);
            }
        }
    }

    /// <summary>
    /// Gets or sets the coin time.
    /// </summary>
    /// <value>The coin time.</value>
    public float CoinTime
    {
        get
        {
            return _CoinTime;
        }
        set
        {
            // Only a real change notifies the UI, so CoinCount can write the floored elapsed
            // seconds every frame without sending an event each time.
            if (_CoinTime != value)
            {
                _CoinTime = value;
                UIManager.UIEventNotify(UIEventType.UpdateCoinTime, null);
            }
        }
    }

    /// <summary>
    /// Gets or sets the register coin number.
    /// </summary>
    /// <value>The register coin number.</value>
    public int RegisterCoinNum
    {
        get
        {
            return _DataPlayer.CoinUsed;
        }
        // Backed by CoinUsed in the player data, the number of coins the player can push right
        // now. A write is ignored when CoinUsed plus the new value is negative, and any accepted
        // change refreshes the usable-coin UI.
        set
        {
            if (_DataPlayer.CoinUsed != value)
            {
                if (_DataPlayer.CoinUsed + value < 0)
                {
                    return;
                }
                _DataPlayer.CoinUsed = value;
                UIManager.UIEventNotify(UIEventType.CoinUseable, null);
            }
        }
    }

    /// <summary>
    /// Gets the player coin.
    /// </summary>
    /// <value>The player coin.</value>
    public int PlayerCoin
    {
        get
        {
            return _DataPlayer.Coin;
        }
    }

    /// <summary>
    /// Gets the x position where the combo is shown.
    /// </summary>
    /// <value>The show combo last x.</value>
    public float ShowComboLastX
    {
        // Follows the basket's local x, so the combo display can be placed at the basket's current
        // position.
        get
        {
            return GameBasket.localPosition.x;
        }
    }
    #endregion
    #region 加倍机制
    /// <summary>
    /// Rolls an integer from 0 to 99 and doubles when the roll is not above DropFor2Coin. With
    /// DropFor2Coin at 2 the rolls 0, 1 and 2 double, which is 3 in 100; the Peanut collection sets
    /// this value in CheckCollectionLevel.
    /// </summary>
    private int GetDropCoinDoubleVaule()
    {
        return UnityEngine.Random.Range(0, 100) > DropFor2Coin ? 1 : 2;//有{2%（DropFor2Coin）}的概率2连击
    }
    #endregion
    #region 中奖物体检测与判断处理
    /// <summary>
    /// Processs the drop object.
    /// </summary>
    public void ProcessDropObj()
    {
        // Drains the whole queue in every CoinGame frame; each queued object must carry a
        // BCGameObj holding its value, experience, ID, type and state.
        while (DropQueue.Count != 0)
        {
            BCGameObj dropObj;

            dropObj = DropQueue.Dequeue().GetComponent<BCGameObj>();

            // Base value; it may be doubled below and is credited through PlayerGetCoin further
            // down.
            int value = dropObj.Value;
            //经验值
            PlayGetExp(dropObj.Exp);
            // Objects created by CreateTaskObj carry a spawn-point state; when one drops, the task
            // manager checks it, and a passed check shows the random gift UI.
            if (dropObj.State == (int)ObjState.SpawnPointDouShu || dropObj.State == (int)ObjState.SpawnPointArrow)
            {
                if (ShareTaskManage.CheckTask(dropObj.ID))
                {
                    UIManager.UIEventNotify(UIEventType.ShowRandomGiftUI, new UIGiftParam((int)BCGameObjMapping.Coin, dropObj.transform.position));
                }
            }
            if (dropObj.tag == "Coin")
            {
                // Every coin-tagged drop counts toward the 30-coin collection bonus in
                // GotDropCoinNum.
                GotDropCoinNum++;
                // The 100-value coin is credited on its own and skips the combo and type handling.
                // It also clears IsBigCoin, which Lighting, Tornado and FixedUpdate check before
                // they move coins.
                if (dropObj.ID == GlobalDefine.Value100Coin)
                {
                    IsBigCoin = false;
                    PlayerGetCoin(value);
                    Destroy(dropObj.gameObject, 2);
                    continue;

                }
                else if (dropObj.ID < 2001)//2进下落2001之前是正常掉落物体，之后是场景掉落物体
                {
                    // IDs below 2001 are ordinary drops and may be doubled; higher IDs keep their
                    // value.
                    int doubleValue = GetDropCoinDoubleVaule();
                    value = value * doubleValue;//这里加上了2倍物体
                    if (doubleValue == 2)
                    {
                        UIManager.UIEventNotify(UIEventType.ShowDropTwoCoin, new UIGiftParam(0, dropObj.transform.position));
                    }
                }

                #region Combo
                // The first coin starts a streak at 1, and later coins count only when they arrive
                // within DeltaTime of the previous counted coin. With DeltaTime 1.5, coins at 0.0
                // and 1.0 seconds make a streak of 2; if nothing else counts, GetComboReward
                // closes it after 2.5 seconds and the next coin starts a new streak.
                if (dropCount == 0)
                {
                    _FristDropTime = Time.time;
                    _LastDropTime = Time.time;
                    dropCount = 1;
                }
                else
                {
                    // _DropTime is refreshed only here, for the second and later coins of a
                    // streak, which holds off the 60-second idle animation in Update.
                    _DropTime = Time.time;
                    if (Time.time - _LastDropTime < DeltaTime)
                    {
                        _LastDropTime = Time.time;
                        dropCount = dropCount + 1;
                    }
                }
                #endregion
            }
            else if (dropObj.tag == "Gift")
            {
                // A dropped gift is exchanged for a scene-fly reward chosen by player level. The
                // reward is spawned at the first reward position and announced in the gift UI, and
                // the gift itself yields no coins.
                int giftID = GetSceneFlyReward();
                ShareBCObjManger.BCGameObjFactory(giftID, RewardCoinPosArray[0], _CoinRo, Vector3.zero);
                UIManager.UIEventNotify(UIEventType.ShowGiftUI, new UIGiftParam(giftID, dropObj.transform.position));
                Destroy(dropObj.gameObject, 2);
                continue;
            }

            // Every other drop, including coins not handled above, is credited with its value,
            // possibly doubled, before the type-specific handling.
            PlayerGetCoin(value);

            // Item effects are not applied here: their IDs join SpecialEventQueue and run one per
            // frame through ProcessSpecialCoin. Coins and items go back to the object manager with
            // HideObj, while collections are destroyed after being counted.
            switch ((BCGameObjectType)dropObj.Type)
            {
                case BCGameObjectType.Coin:
                    ShareAchievement.CheckCoinAchievement(AchievementType.Coin, dropObj.Type);
                    ShareAchievement.CheckCoinAchievement(AchievementType.CoinMiddle, dropObj.Type);
                    ShareAchievement.CheckCoinAchievement(AchievementType.CoinHight, dropObj.Type);
                    HideObj(dropObj.gameObject);
                    break;
                case BCGameObjectType.Item:
                    ShareAchievement.CheckCoinAchievement(AchievementType.ItemCoin, dropObj.Type);
                    SpecialEventQueue.Enqueue(dropObj.ID);
                    HideObj(dropObj.gameObject);
                    break;
                case BCGameObjectType.Collection:
                    ShareAchievement.CheckCoinAchievement(AchievementType.Collecton, dropObj.Type);
                    PlayerAddCollection(dropObj.ID);
                    DestroyObj(dropObj.gameObject);
                    break;
                // Jewels get nothing beyond the value credit above.
                case BCGameObjectType.Jewel:

                    break;
            }
        }
    }

    #endregion
    #region 特殊物体处理
    /// <summary>
    /// Processs the special coin.
    /// </summary>
    private void ProcessSpecialCoin()
    {
        // Handles at most one queued event per frame, so a burst of items plays out over later
        // frames, and events that are busy re-enqueue themselves behind the rest.
        if (SpecialEventQueue.Count == 0)
            return;
        SpecialCoinAction(SpecialEventQueue.Dequeue());
    }

    #endregion
    /// <summary>
    /// Bears the drop coin.
    /// </summary>
    /// <param name="tran">The tran.</param>
    /// <param name="num">The number.</param>
    #region 熊小游戏参数
    public void BearDropCoin(Transform tran, int num)
    {
        // Hands the bear mini game's coin drop straight to the object manager.
        ShareBCObjManger.BearDropCoin(tran, num);
    }
    #endregion

    #region 彩色物体掉落
    /// <summary>
    /// Inits the color coin drop.
    /// </summary>
    private void InitColorCoinDrop()
    {
        // Reads one JSON ColourCoinDropPara per line. The running list holds the sum of weights so
        // far, so weights 10, 20 and 30 give 10, 30, 60, and the total equals the last entry.
        TextAsset txt = Resources.Load("ColorCoin", typeof(TextAsset)) as TextAsset;

        StreamReader reader = new StreamReader(new MemoryStream(txt.bytes));

        try
        {
            string readStr;

            ColourCoinDropPara colourCoinDropPara;

            int index = 0;

            while ((readStr = reader.ReadLine()) != null)
            {
                colourCoinDropPara = JsonFx.Json.JsonReader.Deserialize<ColourCoinDropPara>(readStr);
                _ColorCoinDropDic.Add(colourCoinDropPara.ID, colourCoinDropPara.RewardID);
                if (index == 0)
                {
                    _ColorCoinDropList.Add(colourCoinDropPara.Weight);
                }
                else
                {
                    _ColorCoinDropList.Add(colourCoinDropPara.Weight + _ColorCoinDropList[index - 1]);
                }
                index++;
                _ColorCoinDropTotalWeight += colourCoinDropPara.Weight;
            }

        }
        finally
        {
            // The reader is disposed in finally even when a line fails to parse; the combo,
            // level-up and scene-fly loaders do the same.
            if (reader != null)
            {
                reader.Dispose();
            }
        }
    }
    /// <summary>
    /// Gets the color coin drop I.
    /// </summary>
    /// <returns>The color coin drop I.</returns>
    public int GetColorCoinDropID()
    {
        // Weighted pick between 0 and the total, as in GetFallDropCollectionID. The reward map is
        // read by position, so the egg table's IDs run from 0 in line order, and DropFourCoin
        // calls this once for each of its four coins.
        int random = UnityEngine.Random.Range(0, _ColorCoinDropTotalWeight);//0~
        int MaxWeight = _ColorCoinDropList.Count;
        for (int i = 0; i < MaxWeight; i++)
        {
            if (random < _ColorCoinDropList[i])
            {
                return _ColorCoinDropDic[i];
            }
        }
        return _ColorCoinDropDic[MaxWeight - 1];
    }
    #endregion

    /// <summary>
    /// Inits the cobo.
    /// </summary>
    #region 连击获得奖励
    public void InitCobo()
    {
        // Reads one JSON ComboJson per line into a Combo keyed by its ID, then builds the weight
        // lists, which need IDs 1 to 5.
        TextAsset txt = Resources.Load("combo", typeof(TextAsset)) as TextAsset;

        StreamReader reader = new StreamReader(new MemoryStream(txt.bytes));

        try
        {
            string readStr;

            ComboJson comboJson;

            while ((readStr = reader.ReadLine()) != null)
            {
                comboJson = JsonFx.Json.JsonReader.Deserialize<ComboJson>(readStr);
                Combo combo = new Combo(comboJson);
                _ComboDic.Add(combo.ID, combo);
            }

        }
        finally
        {
            if (reader != null)
            {
                reader.Dispose();
            }
        }
        InitComboWeight();
    }
    /// <summary>
    /// Inits the cobo weight.
    /// </summary>
    public void InitComboWeight()
    {
        // Builds one running-total list for each combo level 1 to 5 from that level's ParaArray;
        // weights 50, 30, 20 give 50, 80, 100. Each level needs at least one entry, because index
        // 0 is read unconditionally.
        _Combo1Weight = new List<int>();
        _Combo2Weight = new List<int>();
        _Combo3Weight = new List<int>();
        _Combo4Weight = new List<int>();
        _Combo5Weight = new List<int>();
        int MaxWeight = _ComboDic[1].ParaArray.Count;
        int index = 0;
        _Combo1Weight.Add(_ComboDic[1].ParaArray[index].Weight);
        index = 1;
        for (; index < MaxWeight; index++)
        {
            _Combo1Weight.Add(_Combo1Weight[index - 1] + _ComboDic[1].ParaArray[index].Weight);
        }

        MaxWeight = _ComboDic[2].ParaArray.Count;
        index = 0;
        _Combo2Weight.Add(_ComboDic[2].ParaArray[index].Weight);
        index = 1;
        for (; index < MaxWeight; index++)
        {
            _Combo2Weight.Add(_Combo2Weight[index - 1] + _ComboDic[2].ParaArray[index].Weight);
        }

        MaxWeight = _ComboDic[3].ParaArray.Count;
        index = 0;
        _Combo3Weight.Add(_ComboDic[3].ParaArray[index].Weight);
        index = 1;
        for (; index < MaxWeight; index++)
        {
            _Combo3Weight.Add(_Combo3Weight[index - 1] + _ComboDic[3].ParaArray[index].Weight);
        }

        MaxWeight = _ComboDic[4].ParaArray.Count;
        index = 0;
        _Combo4Weight.Add(_ComboDic[4].ParaArray[index].Weight);
        index = 1;
        for (; index < MaxWeight; index++)
        {
            _Combo4Weight.Add(_Combo4Weight[index - 1] + _ComboDic[4].ParaArray[index].Weight);
        }

        MaxWeight = _ComboDic[5].ParaArray.Count;
        index = 0;
        _Combo5Weight.Add(_ComboDic[5].ParaArray[index].Weight);
        index = 1;
        for (; index < MaxWeight; index++)
        {
            _Combo5Weight.Add(_Combo5Weight[index - 1] + _ComboDic[5].ParaArray[index].Weight);
        }
    }
    /// <summary>
    /// Rewards the cobo.
    /// </summary>
    /// <param name="combo">The combo.</param>
    public void RewardCombo(int combo)
    {
        // The roll is an integer from 0 to 99, so a level's weights act as percentages: with
        // totals 50, 80, 100 a roll of 65 picks the second reward, and totals that stop below 100
        // leave the highest rolls without a reward.
        int random = UnityEngine.Random.Range(0, 100);
        int MaxWeight = 0;
        // Combo values outside 1 to 5 award nothing.
        if (combo == 1)
        {
            MaxWeight = _Combo1Weight.Count;
            for (int index = 0; index < MaxWeight; index++)
            {
                if (random < _Combo1Weight[index])
                {
                    GetComboReward(_ComboDic[1].ParaArray[index].ItemID, _ComboDic[1].ParaArray[index].Num);
                    return;
                }
            }
        }
        else if (combo == 2)
        {
            MaxWeight = _Combo2Weight.Count;
            for (int index = 0; index < MaxWeight; index++)
            {
                if (random < _Combo2Weight[index])
                {
                    GetComboReward(_ComboDic[2].ParaArray[index].ItemID, _ComboDic[2].ParaArray[index].Num);
                    return;
                }
            }
        }
        else if (combo == 3)
        {
            MaxWeight = _Combo3Weight.Count;
            for (int index = 0; index < MaxWeight; index++)
            {
                if (random < _Combo3Weight[index])
                {
                    GetComboReward(_ComboDic[3].ParaArray[index].ItemID, _ComboDic[3].ParaArray[index].Num);
                    return;
                }
            }
        }
        else if (combo == 4)
        {
            MaxWeight = _Combo4Weight.Count;
            for (int index = 0; index < MaxWeight; index++)
            {
                if (random < _Combo4Weight[index])
                {
                    GetComboReward(_ComboDic[4].ParaArray[index].ItemID, _ComboDic[4].ParaArray[index].Num);
                    return;
                }

            }
        }
        else if (combo == 5)
        {
            MaxWeight = _Combo5Weight.Count;
            for (int index = 0; index < MaxWeight; index++)
            {
                if (random < _Combo5Weight[index])
                {
                    GetComboReward(_ComboDic[5].ParaArray[index].ItemID, _ComboDic[5].ParaArray[index].Num);
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Gets the cobo reward.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <param name="num">The number.</param>
    private void GetComboReward(int id, int num)
    {
        // A count above one spawns that many copies at the first reward positions in order, so
        // RewardCoinPosArray needs at least num entries. A count of one or less spawns a single
        // copy at one of the first nine positions, since Random.Range(0, 9) yields 0 to 8.
        if (num > 1)
        {
            for (int index = 0; index < num; index++)
            {
                ShareBCObjManger.BCGameObjFactory(id, RewardCoinPosArray[index], _CoinRoCom, Vector3.zero);
            }
        }
        else
        {
            int index = UnityEngine.Random.Range(0, 9);
            ShareBCObjManger.BCGameObjFactory(id, RewardCoinPosArray[index], _CoinRoCom, Vector3.zero);
        }
    }
    /// <summary>
    /// Gets the cobo reward.
    /// </summary>
    private void GetComboReward()
    {
        // Called in every CoinGame frame; once DeltaTime has passed since the last counted coin,
        // writing zero through dropCount pays out the streak.
        if (dropCount != 0 && (Time.time - _LastDropTime) > DeltaTime)
        {
            dropCount = 0; //归零
        }
    }
    #endregion
    #region 熊方法
    /// <summary>
    /// Throws the bear coin.
    /// </summary>
    /// <returns>The bear coin.</returns>
    /// <param name="po">Po.</param>
    /// <param name="ro">Ro.</param>
    public GameObject ThrowBearCoin(Vector3 po, Vector3 ro)
    {
        // Spawns one standard coin at the given position and rotation and returns it to the
        // caller.
        return ShareBCObjManger.BCGameObjFactory((int)BCGameObjMapping.Coin, po, ro, Vector3.zero);
    }
    #endregion
    #region 金雨效果
    private void CoinDrop()
    {
        // The integer ranges exclude their upper bound, so x lands on -8 to 7 and z on -10 to 11,
        // at the fixed height CoinRainY.
        _CoinRainX = UnityEngine.Random.Range(-8, 8);
        _CoinRainZ = UnityEngine.Random.Range(-10, 12);
        _CoinRainPos = new Vector3(_CoinRainX, CoinRainY, _CoinRainZ);
        AddCoin((int)BCGameObjMapping.Coin, _CoinRainPos, Vector3.zero);
    }

    /// <summary>
    /// Coins the rain.
    /// </summary>
    public void CoinRain(int turn, int num)
    {
        // Schedules turn times num coin drops: each turn starts 0.5 seconds after the previous
        // one, and coins within a turn are 0.2 seconds apart. With turn 2 and num 3, coins fall at
        // 0, 0.2, 0.4, 0.5, 0.7 and 0.9 seconds.
        for (int i = 0; i < turn; i++)
        {
            for (int j = 0; j < num; j++)
            {
                Invoke("CoinDrop", 0.5f * i + 0.2f * j);
            }
        }
    }

    #endregion
    #region 金币信息工厂方法

    /// <summary>
    /// Hides the object.
    /// </summary>
    /// <param name="g">The game object.</param>
    public void HideObj(GameObject g)
    {
        ShareBCObjManger.HideObj(g);
    }


    public void PlayerAddExp(int exp)
    {
        // Adds experience directly, without the level-up check and bar refresh that PlayGetExp
        // performs.
        _DataPlayer.Exp += exp;
    }

    /// <summary>
    /// Plaers the get coin.
    /// </summary>
    /// <param name="num">The number.</param>
    public bool PlayerGetCoin(int num)
    {
        // Returns false and changes nothing when the change would take the balance below zero, and
        // a zero amount succeeds with no notification. Any accepted change refreshes the coin
        // count, and a gain also shows the gold effect.
        if (num != 0)
        {
            if (_DataPlayer.Coin + num < 0)
            {
                return false;
            }
            else
            {
                _DataPlayer.Coin += num;
                UIManager.UIEventNotify(UIEventType.ChangeCoinNum, null);

                if (num > 0)
                {
                    UIManager.UIEventNotify(UIEventType.ShowAddGoldEffect, null);
                }

                return true;
            }
        }
        return true;
    }

    /// <summary>
    /// Determines whether a coin can be created.
    /// </summary>
    public bool CanCreateCoin()
    {
        // A coin can be pushed only while the register count CoinUsed is above zero; CoinCount
        // refills it over time.
        if (_DataPlayer.CoinUsed > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Plaers the add coin.
    /// </summary>
    public void AddCoin(int id, Vector3 pos, Vector3 ro)
    {
        ShareBCObjManger.BCGameObjFactory(id, pos, ro, Vector3.zero);
    }


    /// <summary>
    /// Registers the coin.
    /// </summary>
    public void UseRegisterCoin()
    {
        // Goes through the RegisterCoinNum setter, so the UI is refreshed. At zero the setter
        // rejects the write, since 0 + (-1) is negative.
        RegisterCoinNum--;
    }

    #endregion
    #region 游戏金币初始化
    /// <summary>
    /// Creates all saved coins and collections in the scene.
    /// </summary>
    private void ChangeAllSceneCoinAndCollection()
    {
        int num = 0;
        #region 金币物体生成

        // Saved coins are kept as parallel arrays: entry i takes its type from CoType, its
        // position from CoinPos and its rotation from CoinRo. The vectors are stored as strings
        // and parsed by ConvertToVector3.
        num = _DataCoin.CoinPos.Length;
        for (int i = 0; i < num; i++)
        {
            AddCoin(_DataCoin.CoType[i], ConvertToVector3(_DataCoin.CoinPos[i]), ConvertToVector3(_DataCoin.CoinRo[i]));
        }

        #endregion
        #region 收集品位置生成
        num = _DataCoin.CollectionPosition.Length;
        for (int i = 0; i < num; i++)
        {
            // Saved collections are recreated with Vector3.forward as rotation and Vector3.one as
            // the fourth factory argument.
            ShareBCObjManger.BCGameObjFactory(_DataCoin.CollectionType[i], ConvertToVector3(_DataCoin.CollectionPosition[i]), Vector3.forward, Vector3.one);
        }
        #endregion
        #region 初始替换
        // The starting layout from the inspector arrays is placed only on the first load, and the
        // flag in the shared coin data is cleared before placing it.
        if (_DataCoin.IsFirstLoad)
        {
            _DataCoin.IsFirstLoad = false;
            ReplaceSpecialCoin(InitialSpecialCoinType, InitialSpecialCoinPosition);
            ReplaceCollection(InitialCollectionType, InitialCollectionPosition);
        }

        #endregion
    }
    #endregion
    #region 长舌大雨
    /// <summary>
    /// Coroutine that drops a row of five coins at x = -8, -4, 0, 4, 8 and height 10 each time the
    /// tongue's local z passes below the next mark. The marks are 15, 12, 9, 6, 3 and 0, so six
    /// rows follow the tongue as its z falls.
    /// </summary>
    private IEnumerator SuperLongTongueAddCoin()
    {
        // The stage is reset here, so starting the coroutine again restarts the rows at State1 in
        // the shared field cm.
        cm = CoinMode.State1;
        while (cm != CoinMode.State7)
        {
            // The loop yields first, so checks begin on the frame after the start, and it keeps
            // waiting frame by frame until the next mark is crossed.
            yield return null;
            if (cm == CoinMode.State1)
            {
                if (GameTongue.transform.localPosition.z < 15f)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        // Row z is 9 - 4 * stage, so State1 (0) puts the first row at z 9 and
                        // State6 (5) the last at z -11.
                        AddCoin((int)BCGameObjMapping.Coin, new Vector3(4 * (j - 2), 10f, 9 - 4 * (int)cm), _CoinRoCom);
                    }
                    cm = CoinMode.State2;
                }
            }
            else if (cm == CoinMode.State2 && GameTongue.transform.localPosition.z < 12f)
            {
                for (int j = 0; j < 5; j++)
                {
                    AddCoin((int)BCGameObjMapping.Coin, new Vector3(4 * (j - 2), 10f, 9 - 4 * (int)cm), _CoinRoCom);
                }
                cm = CoinMode.State3;
            }
            else if (cm == CoinMode.State3 && GameTongue.transform.localPosition.z < 9f)
            {
                for (int j = 0; j < 5; j++)
                {
                    AddCoin((int)BCGameObjMapping.Coin, new Vector3(4 * (j - 2), 10f, 9 - 4 * (int)cm), _CoinRoCom);
                }
                cm = CoinMode.State4;
            }
            else if (cm == CoinMode.State4 && GameTongue.transform.localPosition.z < 6f)
            {
                for (int j = 0; j < 5; j++)
                {
                    AddCoin((int)BCGameObjMapping.Coin, new Vector3(4 * (j - 2), 10f, 9 - 4 * (int)cm), _CoinRoCom);
                }
                cm = CoinMode.State5;
            }
            else if (cm == CoinMode.State5 && GameTongue.transform.localPosition.z < 3f)
            {
                for (int j = 0; j < 5; j++)
                {
                    AddCoin((int)BCGameObjMapping.Coin, new Vector3(4 * (j - 2), 10f, 9 - 4 * (int)cm), _CoinRoCom);
                }
                cm = CoinMode.State6;
            }
            else if (cm == CoinMode.State6 && GameTongue.transform.localPosition.z < 0f)
            {
                for (int j = 0; j < 5; j++)
                {
                    AddCoin((int)BCGameObjMapping.Coin, new Vector3(4 * (j - 2), 10f, 9 - 4 * (int)cm), _CoinRoCom);
                }
                // State7 ends the while loop and with it the coroutine.
                cm = CoinMode.State7;
            }
        }
    }
    #endregion
    #region 特殊物体部分
    #region 物体替换
    /// <summary>
    /// Replaces the special coin.
    /// </summary>
    private void ReplaceSpecialCoin(string[] coinType, Vector3[] coinPosition)
    {

        // Type strings are parsed with Int32.Parse, which throws on non-numeric text. Position i
        // pairs with type i, so coinPosition must be at least as long as coinType, and each coin
        // gets the -45 degree y rotation in _CoinRo.
        int max = coinType.Length;
        int coinTyp;
        Vector3 po;
        for (int i = 0; i < max; i++)
        {
            coinTyp = Int32.Parse(coinType[i]);
            po = coinPosition[i];
            AddCoin(coinTyp, po, _CoinRo);
        }
    }
    #endregion
    #region 动作处理
    /// <summary>
    /// Specials the coin action.
    /// </summary>
    /// <param name="id">The identifier.</param>
    public void SpecialCoinAction(int id)
    {
        // Maps an object ID to its effect. Snake, Tentacles, Ghost and Petals switch to a themed
        // scene with the transition effect, most other IDs start a board effect, and Parrot, Eyes
        // and Totem do nothing here.
        if (id == (int)BCGameObjMapping.Snake)
        {
            ChangeScene((int)SceneType.Pyramid, true);
        }
        else if (id == (int)BCGameObjMapping.Parrot
            || id == (int)BCGameObjMapping.Eyes
            || id == (int)BCGameObjMapping.Totem
            )
        {}
        else if (id == (int)BCGameObjMapping.Tentacles)
        {
            ChangeScene((int)SceneType.Volcano, true);
        }
        else if (id == (int)BCGameObjMapping.Ghost)
        {
            ChangeScene((int)SceneType.Tomb, true);
        }
        else if (id == (int)BCGameObjMapping.Petals)
        {
            ChangeScene((int)SceneType.RedLotus, true);
        }
        else if (id == (int)BCGameObjMapping.Penguin)
        {
            SpiderStart();
        }
        else if (id == (int)BCGameObjMapping.Tree)
        {
            TreeUp();
        }
        else if (id == (int)BCGameObjMapping.LightningSpeed)
        {
            SpeedTongue();
        }
        else if (id == (int)BCGameObjMapping.Strech)
        {
            LongTongue();
        }
        else if (id == (int)BCGameObjMapping.ThingFallDown)
        {
            // Quake and pushers run as coroutines started by name, because they may wait and
            // re-queue themselves when another board effect is active.
            StartCoroutine("CoinShaking");
        }
        else if (id == (int)BCGameObjMapping.Fury)
        {
            StartCoroutine("TwoSide");
        }
        else if (id == (int)BCGameObjMapping.Tornado)
        {
            Tornado();
        }
        else if (id == (int)BCGameObjMapping.Lightning)
        {
            Lighting();
            BCSoundPlayer.Play(MusicEnum.Lightning);
        }
        else if (id == (int)BCGameObjMapping.ColourEgg)
        {
            // Eggs are counted instead of played at once: the first one sets _InEggTime, which
            // Loop turns into a Four call, and FinishColorCoin replays while the count stays above
            // zero.
            if (_EggTime == 0)
            {
                _InEggTime = true;
            }
            _EggTime++;
        }
        else if (id == (int)BCGameObjMapping.BigCoin)
        {
            BigCoin();
        }
        else if (id == (int)BCGameObjMapping.Turn)
        {
            UIManager.UIEventNotify(UIEventType.PlayTurnGame, null);
        }
        else if (id == (int)BCGameObjMapping.SuperTongue)
        {
            SuperLongTongue();

        }
        else if (id == (int)BCGameObjMapping.FruitBasket)
        {
            Fruit();
        }
    }

    /// <summary>
    /// Bigs the coin.
    /// </summary>
    public void BigCoin()
    {
        // Drops the Value10Coin object from (0, 15, 18) and plays the big-coin sound.
        AddCoin(GlobalDefine.Value10Coin, new Vector3(0, 15f, 18f), Vector3.zero);
        BCSoundPlayer.Play(MusicEnum.BigCoin);
    }

    /// <summary>
    /// Fours this instance.
    /// </summary>
    #endregion
    #region 彩色彩蛋
    public void Four()
    {
        // Clearing _InEggTime first stops Loop from starting another egg while this one runs. Any
        // leftover egg is destroyed before a new one slides from EggFrom to EggTo over half a
        // second, and the tween's completion callback releases the coins.
        _InEggTime = false;
        if (EggCurrentObj != null)
        {
            Destroy(EggCurrentObj);
        }
        EggCurrentObj = Instantiate(EggPreObj, EggFrom, Quaternion.Euler(new Vector3(-90, 180, 0))) as GameObject;
        _Mini = MiniItween.MoveTo(EggCurrentObj, EggTo, 0.5f);
        _Mini.myDelegateFunc += this.DropColorCoin;
    }
    /// <summary>
    /// Drops the color coin.
    /// </summary>
    private void DropColorCoin()
    {
        StartCoroutine("DropFourCoin");
    }

    /// <summary>
    /// Drops the four coin.
    /// </summary>
    /// <returns>The four coin.</returns>
    private IEnumerator DropFourCoin()
    {
        // Waits for the egg to arrive, plays its effect, and 0.15 seconds later drops four
        // weighted-random egg coins at integer x -2 to 1, height 14 to 16 and z -3 to 2.
        yield return new WaitForSeconds(0.5f);
		CyreVik_PlayEgg cp = EggCurrentObj.GetComponent<CyreVik_PlayEgg> ();
		cp.Go_FX ();
        yield return new WaitForSeconds(0.15f);
        for (int i = 0; i < 4; i++)
        {
            Vector3 po = new Vector3(UnityEngine.Random.Range(-2, 2), UnityEngine.Random.Range(14, 17), UnityEngine.Random.Range(-3, 3));
            AddCoin(GetColorCoinDropID(), po, _CoinRo);
        }
        yield return new WaitForSeconds(0.3f);
        // Slides the egg back to EggFrom; FinishColorCoin runs when that tween completes.
        _Mini = MiniItween.MoveTo(EggCurrentObj, EggFrom, 0.5f);
        _Mini.myDelegateFunc += this.FinishColorCoin;
    }
    /// <summary>
    /// Finishes the color coin.
    /// </summary>
    private void FinishColorCoin()
    {
        if (EggCurrentObj != null)
        {
            Destroy(EggCurrentObj);
        }
        // One egg has been played; if more were collected meanwhile, _InEggTime is set again so
        // the next Loop starts another. Two eggs picked up close together give _EggTime 2 and two
        // full plays.
        _EggTime--;
        if (_EggTime != 0)
        {
            _InEggTime = true;
        }
    }
    #endregion
    #region fruit
    public void Fruit()
    {
        // A fruit basket drops six plain coins at the first six reward positions, so
        // RewardCoinPosArray needs at least six entries.
        AddCommonCoinNum(6);
    }

    private void AddCommonCoinNum(int num)
    {
        for (int i = 0; i < num; i++)
        {
            Vector3 pos = RewardCoinPosArray[i];
            AddCoin((int)BCGameObjMapping.Coin, pos, _CoinRoCom);
        }
    }
    #endregion
    #region 蜘蛛闪电（可以将这个变成动画效果）
    /// <summary>
    /// Lightings this instance.
    /// </summary>
    public void Lighting()
    {
        // Plays the lightning effect and animations. Unless IsBigCoin is set, it pushes every
        // collider on the masked layer within ForceRadius of ExplosionPos away with an explosion
        // force of strength Force.
        if (_IsLighting)
        {
            return;
        }
        _IsLighting = true;
        if (LightningObj != null)
        {
            Instantiate(LightningObj, new Vector3(0, 6f, -9f), Quaternion.Euler(Vector3.zero));
        }
        PlayAnimations(GameAniType.XiangShangPiao);
        _CurrentGameLevel.PlayAnimation(GameAniType.XiangShangPiao);
        if (!IsBigCoin)
        {
            // Each collider found needs a Rigidbody, since GetComponent is dereferenced without a
            // check; null entries are skipped.
            _CoinLightArray = Physics.OverlapSphere(ExplosionPos, ForceRadius, _Mask);
            foreach (var item in _CoinLightArray)
            {
                if (item == null)
                {
                    continue;
                }
                item.GetComponent<Rigidbody>().AddExplosionForce(Force, ExplosionPos, ForceRadius);

            }
            _CoinLightArray = null;
        }
        _IsLighting = false;
    }
    #endregion
    #region 蜘蛛龙卷风
    /// <summary>
    /// Tornado this instance.
    /// </summary>
    public void Tornado()
    {
        // A second tornado within the one-second window is dropped, unlike quake and pusher
        // events, which re-queue themselves.
        if (_IsTornado)
        {
            return;
        }
        PlayAnimations(GameAniType.XiangShangPiao);
        BCSoundPlayer.Play(MusicEnum.Hurricane);
        _IsTornado = true;
        if (!IsBigCoin)
        {
            if (TornadoObj != null)
            {
                GameObject go = (GameObject)Instantiate(TornadoObj, Vector3.zero, Quaternion.Euler(Vector3.zero));
                Destroy(go, 1.5f);
            }
            // The colliders are captured once here; FixedUpdate then pulls this same set on each
            // physics step until TornadoFinish clears the flag a second later.
            _CoinTornadoArray = Physics.OverlapSphere(ExplosionPos, ForceRadius, _Mask);
            _CurrentGameLevel.PlayAnimation(GameAniType.XiangShangPiao);
        }
        Invoke("TornadoFinish", 1f);
    }
    /// <summary>
    /// Tornados the rotate.
    /// </summary>
    private void TornadoRotate()
    {
        foreach (var item in _CoinTornadoArray)
        {
            // Coins destroyed since the capture compare equal to null in Unity and are skipped.
            if (item == null)
            {
                continue;
            }
            // The offset from the centre serves as both the torque and the pull, so farther coins
            // spin and move more: a coin 4 units out moves 4 * 0.02 = 0.08 units inward in a
            // 0.02-second step.
            _Torque = item.transform.position - ExplosionPos;
            item.GetComponent<Rigidbody>().AddTorque(_Torque);
            item.GetComponent<Rigidbody>().MovePosition(item.transform.position - _Torque * Time.deltaTime * 1f);
        }
    }

    /// <summary>
    /// Tornados the finish.
    /// </summary>
    private void TornadoFinish()
    {
        _IsTornado = false;
    }
    #endregion

    #region 晃动地面
    /// <summary>
    /// Coins the shaking.
    /// </summary>
    private IEnumerator CoinShaking()
    {
        // Quakes do not overlap: a running quake re-queues this event after half a second, and
        // active side pushers re-queue it after one second.
        if (_IsShaking)
        {
            yield return new WaitForSeconds(0.5f);
            SpecialEventQueue.Enqueue((int)BCGameObjMapping.ThingFallDown);
            yield break;
        }
        if (_TwoSide)
        {
            yield return new WaitForSeconds(1f);
            SpecialEventQueue.Enqueue((int)BCGameObjMapping.ThingFallDown);
            yield break;
        }
        // _MoreCoinForShakeState lets only the first Shaking pass schedule the extra batch of
        // coins.
        _IsShaking = true;
        _MoreCoinForShakeState = true;
        _CurrentGameLevel.PlayAnimation(GameAniType.PaiJinBi);
        BCSoundPlayer.Play(MusicEnum.Paw);
        // Camera jitter runs every 0.04 seconds and the coin kick every 0.8 seconds, both starting
        // at 0.12 seconds. RsetCamera stops both at 1.3 seconds, so coins are kicked at 0.12 and
        // 0.92 seconds.
        InvokeRepeating("CameraShaking", 0.12f, 0.04f);
        InvokeRepeating("Shaking", 0.12f, 0.8f);
        Invoke("RsetCamera", 1.3f);
        // Two earthquake effects appear at x = -11 and x = 11 and live for two seconds.
        GameObject leftQuake = (GameObject)Instantiate(EarthquakeObj, new Vector3(-11, 9, 5), Quaternion.identity);
        GameObject rightQuake = (GameObject)Instantiate(EarthquakeObj, new Vector3(11, 9, 5), Quaternion.identity);
        Destroy(leftQuake, 2f);
        Destroy(rightQuake, 2f);
    }

    /// <summary>
    /// Shaking this instance.
    /// </summary>
    public void Shaking()
    {
        // Kicks coins under CoinRoot that are below y 6 and beyond z -12, setting an upward speed
        // of 12 to 16, a z speed of -4 to -3 and random spin; the integer ranges exclude their
        // upper bounds.
        for (int i = 0; i < CoinRoot.transform.childCount; i++)
        {
            _CoinObj = CoinRoot.transform.GetChild(i).gameObject;
            if (_CoinObj.transform.position.y < 6f)
            {
                if (_CoinObj.transform.position.z > -12f)
                {
                    _CoinObj.GetComponent<Rigidbody>().velocity = new Vector3(0, UnityEngine.Random.Range(12, 17), UnityEngine.Random.Range(-4, -2));
                    _CoinObj.GetComponent<Rigidbody>().angularVelocity = new Vector3(UnityEngine.Random.Range(-3, 3), UnityEngine.Random.Range(-3, 3), UnityEngine.Random.Range(-3, 3));
                }
            }
        }

        // Only the first pass of a quake adds the nine extra coins, 0.6 seconds later.
        if (_MoreCoinForShakeState)
        {
            Invoke("MoreCoinForShake", 0.6f);
            _MoreCoinForShakeState = false;
        }
    }

    /// <summary>
    /// Bigs the coin shaking.
    /// </summary>
    public void BigCoinShaking()
    {
        // Applies the same kick as Shaking, without the extra-coin step or any flags.
        for (int i = 0; i < CoinRoot.transform.childCount; i++)
        {
            _CoinObj = CoinRoot.transform.GetChild(i).gameObject;
            if (_CoinObj.transform.position.y < 6f)
            {
                if (_CoinObj.transform.position.z > -12f)
                {
                    _CoinObj.GetComponent<Rigidbody>().velocity = new Vector3(0, UnityEngine.Random.Range(12, 17), UnityEngine.Random.Range(-4, -2));
                    _CoinObj.GetComponent<Rigidbody>().angularVelocity = new Vector3(UnityEngine.Random.Range(-3, 3), UnityEngine.Random.Range(-3, 3), UnityEngine.Random.Range(-3, 3));
                }
            }
        }
    }

    /// <summary>
    /// Cameras the shaking.
    /// </summary>
    private void CameraShaking()
    {
        // Parameterless form so InvokeRepeating can call it by name; it uses a 0.6 degree jitter.
        CameraShaking(0.6f);
    }

    /// <summary>
    /// Cameras the shaking.
    /// </summary>
    /// <param name="shakingAngel">Shaking angel.</param>
    private void CameraShaking(float shakingAngel)
    {
        // Jitters each axis by up to the given angle around the 30 degree pitch set by
        // CoinGameCamera.
        CoinCamera.transform.eulerAngles = new Vector3(30 + UnityEngine.Random.Range(-shakingAngel, shakingAngel), UnityEngine.Random.Range(-shakingAngel, shakingAngel), UnityEngine.Random.Range(-shakingAngel, shakingAngel));
    }

    /// <summary>
    /// Reses the camera.
    /// </summary>
    private void RsetCamera()
    {
        // Ends the quake: clears the flag, stops both repeating calls and restores the table pitch
        // exactly.
        _IsShaking = false;
        CancelInvoke("Shaking");
        CancelInvoke("CameraShaking");
        CoinCamera.transform.eulerAngles = new Vector3(30, 0, 0);
    }

    /// <summary>
    /// Mores the coin for shake.
    /// </summary>
    private void MoreCoinForShake()
    {
        // Drops nine plain coins at the first nine reward positions.
        for (int i = 0; i < 9; i++)
        {
            Vector3 pos = RewardCoinPosArray[i];
            AddCoin((int)BCGameObjMapping.Coin, pos, _CoinRoCom);
        }
    }
    #endregion

    #region 两侧金币事件
    /// <summary>
    /// Twoes the side.
    /// </summary>
    private IEnumerator TwoSide()
    {
        // The pushers wait for the tongue: while its local z is below 12, the event is re-queued
        // after an estimated travel time and nothing else happens.
        if (GameTongue.transform.localPosition.z < 12f)
        {
            if (TongueState)
            {
                // While TongueState is set, the wait is (z - 5) * 2 / TongueSpeed + 0.2, using the
                // base speed; with z at 9 and speed 4 that is 2.2 seconds.
                var _Time = (GameTongue.transform.localPosition.z - 5) * 2 / TongueSpeed + 0.2f;
                yield return new WaitForSeconds(_Time);
                SpecialEventQueue.Enqueue((int)BCGameObjMapping.Fury);
                yield return true;
            }
            else
            {
                // Otherwise the wait is (z - 12) / TongueSpeed + 0.2. Since z is below 12 here the
                // first term is negative, and a result of zero or less ends the wait on a
                // following frame.
                var _Time = (GameTongue.transform.localPosition.z - 12) / TongueSpeed + 0.2f;
                yield return new WaitForSeconds(_Time);
                SpecialEventQueue.Enqueue((int)BCGameObjMapping.Fury);
                yield return true;
            }
        }
        else if (_TwoSide)
        {
            // Pushers already out re-queue the event after one second, and a running quake after
            // half a second, so pushers and a quake do not start while the other runs.
            yield return new WaitForSeconds(1f);
            SpecialEventQueue.Enqueue((int)BCGameObjMapping.Fury);
            yield return true;
        }
        else if (_IsShaking)
        {
            yield return new WaitForSeconds(0.5f);
            SpecialEventQueue.Enqueue((int)BCGameObjMapping.Fury);
            yield return true;
        }
        else
        {
            // Claims the pushers, shows the fury effect for two seconds and starts the sweep.
            _TwoSide = true;
            GameObject fury = (GameObject)Instantiate(FuryObj, new Vector3(0, 0, 0), Quaternion.identity);
            Destroy(fury, 2f);
            StartCoroutine("WaitTwoSide");
        }
    }

    /// <summary>
    /// Waits the two side.
    /// </summary>
    private IEnumerator WaitTwoSide()
    {
        // After the push animation starts and 0.3 seconds pass, both side colliders are shown and
        // swung 35 degrees in opposite directions around the vertical axis through PawStart over
        // 0.8 seconds.
        _CurrentGameLevel.PlayAnimation(GameAniType.TuiJinBi);
        yield return new WaitForSeconds(0.3f);
        LeftCollide.gameObject.SetActive(true);
        RightCollide.gameObject.SetActive(true);
        MiniItween.RotateAround(LeftCollide, PawStart.position, Vector3.up, 35f, 0.8f, MiniItween.EasingType.EaseOutExpo);
        _Mini = MiniItween.RotateAround(RightCollide, PawStart.position, Vector3.up, -35f, 0.8f, MiniItween.EasingType.EaseOutExpo);
        // Only the right-hand tween reports completion; both tweens last the same 0.8 seconds, so
        // TwoSideFinished runs when both are done.
        _Mini.myDelegateFunc += TwoSideFinished;
    }

    /// <summary>
    /// Twoes the side finished.
    /// </summary>
    private void TwoSideFinished()
    {
        // Puts both colliders back at _SelfPos with zero rotation, hides them and frees the
        // pushers for the next event.
        LeftCollide.transform.rotation = _Zero;
        RightCollide.transform.rotation = _Zero;
        LeftCollide.transform.position = _SelfPos;
        RightCollide.transform.position = _SelfPos;
        _TwoSide = false;
        LeftCollide.gameObject.SetActive(false);
        RightCollide.gameObject.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Replaces the collection.
    /// </summary>
    private void ReplaceCollection(string[] collectionType, Vector3[] collectionPosition)
    {
        // Same parsing and pairing as ReplaceSpecialCoin, but each collection is created with
        // Vector3.forward as rotation and Vector3.zero as the fourth argument.
        int max = collectionType.Length;
        int collectionTyp;
        Vector3 po;
        for (int i = 0; i < max; i++)
        {
            collectionTyp = Int32.Parse(collectionType[i]);
            po = collectionPosition[i];
            ShareBCObjManger.BCGameObjFactory(collectionTyp, po, Vector3.forward, Vector3.zero);
        }
    }
    #endregion

    #region 收集品
    /// <summary>
    /// Gets the collection mix number.
    /// </summary>
    /// <returns>The collection mix number.</returns>
    private int GetCollectionMixNum()
    {
        // Returns the smallest count across all collection slots, starting from slot 0, so
        // CollectionNum must not be empty; -1 marks a slot never collected.
        int max = _DataPlayer.CollectionNum.Length;
        int mix = _DataPlayer.CollectionNum[0];
        for (int i = 1; i < max; i++)
        {
            if (mix > _DataPlayer.CollectionNum[i])
            {
                mix = _DataPlayer.CollectionNum[i];
            }
        }
        return mix;
    }

    /// <summary>
    /// Gets the index of the collection level.
    /// </summary>
    /// <returns>The collection level.</returns>
    /// <param name="index">Index.</param>
    public int GetCollectionLevel(int index)
    {
        // Maps a slot's count to levels 1 to 5 with thresholds 5, 15, 35 and 75: a count of 20 is
        // level 3, and the -1 never-collected marker falls in level 1.
        int num = _DataPlayer.CollectionNum[index];
        if (num < 5)
        {
            return 1;
        }
        else if (num < 15)
        {
            return 2;
        }
        else if (num < 35)
        {
            return 3;
        }
        else if (num < 75)
        {
            return 4;
        }
        else
        {
            return 5;
        }
    }

    /// <summary>
    /// Gets the index of the collection level from number.
    /// </summary>
    /// <returns>The collection level from number.</returns>
    /// <param name="num">Number.</param>
    public int GetCollectionLevelFromNum(int num)
    {
        // Applies the same thresholds to a raw count.
        if (num < 5)
        {
            return 1;
        }
        else if (num < 15)
        {
            return 2;
        }
        else if (num < 35)
        {
            return 3;
        }
        else if (num < 75)
        {
            return 4;
        }
        else
        {
            return 5;
        }
    }

    /// <summary>
    /// Gets the collection level number.
    /// </summary>
    /// <returns>The collection level number.</returns>
    /// <param name="lv">Lv.</param>
    public int GetCollectionLevelNum(int lv)
    {
        // Returns the count at which a level ends, 5, 15, 35 and 75 for levels 1 to 4; every other
        // level, 5 included, gets 135.
        if (lv == 1)
        {
            return 5;
        }
        else if (lv == 2)
        {
            return 15;
        }
        else if (lv == 3)
        {
            return 35;
        }
        else if (lv == 4)
        {
            return 75;
        }
        else
        {
            return 135;
        }
    }

    /// <summary>
    /// Inits all collection.
    /// </summary>
    public void InitAllCollection()
    {
        // Collection IDs are contiguous from Peanut, so slot i belongs to ID Peanut + i; this
        // applies the bonus of every owned collection once at startup.
        int max = _DataPlayer.CollectionNum.Length;
        for (int i = 0; i < max; i++)
        {
            CheckCollectionLevel((int)BCGameObjMapping.Peanut + i);
        }
    }

    /// <summary>
    /// Plaers the add collection.
    /// </summary>
    /// <param name="id">The identifier.</param>
    private void PlayerAddCollection(int id)
    {
        // A count of -1 marks a never-collected item: the first pickup adds 2 to reach 1 and shows
        // the first-collect panel, and later pickups add 1.
        if (_DataPlayer.CollectionNum[id - (int)BCGameObjMapping.Peanut] == -1)
        {
            UIManager.UIEventNotify(UIEventType.ShowFristCollect, new UIEventParam(id));
            _DataPlayer.CollectionNum[id - (int)BCGameObjMapping.Peanut] += 2;
        }
        else
        {
            _DataPlayer.CollectionNum[id - (int)BCGameObjMapping.Peanut] += 1;
        }
        // The bonus is recomputed after each pickup, since crossing 5, 15, 35 or 75 raises its
        // level.
        CheckCollectionLevel(id);
        UIManager.UIEventNotify(UIEventType.AddItemNum, null);
        ShareAchievement.CheckPlayerCollectionBag();
    }

    /// <summary>
    /// Sells one of the collection (ItemPanelScript keeps the last) for its value in coins.
    /// </summary>
    private void PlayerSellCollection(UIEventType eventtype, UIEventParam param)
    {
        // Reached through the SellCollection UI event registered in GameStart, with param.Num
        // carrying the collection ID. The sale pays the object's value and recomputes the bonus,
        // but when the count reaches zero CheckCollectionLevel returns without touching the stat.
        _DataPlayer.CollectionNum[param.Num - (int)BCGameObjMapping.Peanut] -= 1;
        PlayerGetCoin(ShareBCObjManger.GetObjVaule(param.Num));
        CheckCollectionLevel(param.Num);
        UIManager.UIEventNotify(UIEventType.SellCollectionFinish, null);
    }

    /// <summary>
    /// Checks the collection level and applies its effect.
    /// </summary>
    public void CheckCollectionLevel(int id)
    {
        // Never-collected (-1) and empty (0) slots are skipped and leave their stat as it was.
        if (_DataPlayer.CollectionNum[id - (int)BCGameObjMapping.Peanut] <= 0)
        {
            return;
        }
        // Each collection drives one stat, set to its parameter times its level. Banana instead
        // lowers BasketSpeed from 5 by parameter * level * 0.01, so a parameter of 20 at level 3
        // gives 5 - 0.6 = 4.4.
        int _Lv = GetCollectionLevel(id - (int)BCGameObjMapping.Peanut);
        #region 收集品初始化
        if (id == (int)BCGameObjMapping.Peanut)
        {
            // Peanut sets the roll limit used by GetDropCoinDoubleVaule.
            DropFor2Coin = ShareBCObjManger.GetCollectionParam1(id) * _Lv;
        }
        else if (id == (int)BCGameObjMapping.Banana)
        {
            BasketSpeed = 5.0f - ShareBCObjManger.GetCollectionParam1(id) * _Lv * 0.01f;
        }
        else if (id == (int)BCGameObjMapping.Clover)
        {
            CollectionFallForNewOne = ShareBCObjManger.GetCollectionParam1(id) * _Lv;
        }
        else if (id == (int)BCGameObjMapping.Temple)
        {
            // Temple, CrystalSkull, Belt and Tower set extra seconds for the volcano, tomb, red
            // lotus and pyramid scenes, which GetSceneTime adds to the stay.
            VolcanoStayTime = ShareBCObjManger.GetCollectionParam1(id) * _Lv;
        }
        else if (id == (int)BCGameObjMapping.CrystalSkull)
        {
            TombStatyTime = ShareBCObjManger.GetCollectionParam1(id) * _Lv;
        }
        else if (id == (int)BCGameObjMapping.Belt)
        {
            RedStatyTime = ShareBCObjManger.GetCollectionParam1(id) * _Lv;
        }
        else if (id == (int)BCGameObjMapping.Tower)
        {
            PyramidStatyTime = ShareBCObjManger.GetCollectionParam1(id) * _Lv;
        }
        else if (id == (int)BCGameObjMapping.Gemstone)
        {
            SpecialCoinFallForNewOne = ShareBCObjManger.GetCollectionParam1(id) * _Lv;
        }
        else if (id == (int)BCGameObjMapping.Trinket)
        {
            // Trinket sets the percent chance of a second spider in SpiderStart.
            OtherSpider = ShareBCObjManger.GetCollectionParam1(id) * _Lv;
        }

        #endregion
    }


    #endregion

    #region 游戏持续事件

    #region 系统部分
    /// <summary>
    /// Loop this instance.
    /// </summary>
    public void Loop()
    {
        // Starts the egg sequence when eggs are waiting and none is playing.
        if (_InEggTime && _EggTime > 0)
        {
            Four();
        }

        // Every four seconds of accumulated frame time, the scene plays its default animation.
        if ((_FaceTime += Time.deltaTime) >= 4f)
        {
            _FaceTime = 0f;
            if (_CurrentGameLevel != null)
            {
                _CurrentGameLevel.PlaySceneDefault();
            }
        }

        // Time counts only outside the rain forest. Once it exceeds _RestSceneTime (60 seconds
        // plus any collection bonus), the game returns to the rain forest without the transition
        // effect.
        if (_CurrentGameLevel.MyType != SceneType.RainForest)
        {
            _DataPlayer.SceneTime += Time.deltaTime;
            if (_DataPlayer.SceneTime > _RestSceneTime)
            {
                ChangeScene((int)SceneType.RainForest, false);
            }
        }
        #endregion
        #region 舌头部分
        // The tongue shuttles in world z: with TongueState false it moves until it passes
        // TongueForward, then it moves back until it drops below _RealTongueSide. That lower limit
        // is chosen at each turn, with a super charge taking priority over a long charge and each
        // stroke using up one charge.
        if (GameTongue.position.z > TongueForward && !TongueState)
        {
            TongueState = true;
            if (_SuperTongueNum > 0)
            {
                _RealTongueSide = SuperTongueSide;
                _SuperTongueNum--;
                StartCoroutine("SuperLongTongueAddCoin");
                PlayAnimations(GameAniType.HenNuLi);
            }
            else if (_LongTongueNum > 0)
            {
                _RealTongueSide = TongueLong;
                _LongTongueNum--;
                PlayAnimations(GameAniType.HenNuLi);
            }
            else
            {
                _RealTongueSide = TongueBackward;

            }
        }
        else if (GameTongue.position.z < _RealTongueSide && TongueState)
        {
            TongueState = false;
        }
        // Movement uses the current speed, which SpeedTongue may have boosted.
        if (TongueState)
        {
            GameTongue.Translate(Vector3.forward * (-_TongueSpeed) * Time.deltaTime);
        }
        else
        {
            GameTongue.Translate((Vector3.forward) * _TongueSpeed * Time.deltaTime);
        }

        #region 篮子
        // The basket bounces in world x the same way: once it passes BasketLeft it moves toward
        // smaller x until it drops below BasketRight, then turns back. BasketSpeed may come from
        // the Banana bonus.
        if (GameBasket.position.x > BasketLeft && !BasketState)
        {
            BasketState = true;

        }
        else if (GameBasket.position.x < BasketRight && BasketState)
        {
            BasketState = false;
        }

        if (BasketState)
        {
            GameBasket.Translate(Vector3.left * BasketSpeed * Time.deltaTime);
        }
        else
        {
            GameBasket.Translate(Vector3.right * BasketSpeed * Time.deltaTime);
        }
        #endregion

        #endregion

    }

    private void FixedUpdate()
    {
        #region 龙卷风特殊处理
        // The tornado pull runs in the physics step, so MovePosition and AddTorque act at a fixed
        // rate. It runs only in the coin game and only while IsBigCoin is clear.
        if (_IsTornado && MyGameState == GameState.CoinGame)
        {
            if (!IsBigCoin)
            {
                TornadoRotate();
            }
        }
        #endregion
    }
    #endregion
    #region 金币代码处理段
    /// <summary>
    /// Coins the count.
    /// </summary>
    private void CoinCount()
    {
        #region 金币增长机制

        // Below 80 coins, one free coin is earned per minute: the _IsCoinTime gate adds one
        // pending coin per cycle, and the first pending coin starts the minute clock.
        if (_DataPlayer.Coin < 80)
        {
            if (_IsCoinTime)
            {
                _IsCoinTime = false;
                _AddCoinOneTime++;
                if (_AddCoinOneTime == 1)
                {
                    _LastCoinTime = Time.time;
                }
            }
        }

        if (_AddCoinOneTime > 0)
        {
            // CoinTime holds the whole seconds elapsed for the UI. At 60, one coin is credited,
            // the gate reopens and the clock restarts if more coins are pending, so 78 coins
            // become 79 and then 80, after which nothing more is pending.
            if ((CoinTime = Mathf.Floor(Time.time - _LastCoinTime)) >= 60f)
            {
                if (!_ShowCoinTimeUI)
                {
                    _ShowCoinTimeUI = true;
                }
                PlayerGetCoin(1);
                _AddCoinOneTime--;
                _IsCoinTime = true;
                if (_AddCoinOneTime > 0)
                {
                    _LastCoinTime = Time.time;
                }
            }
        }
        else
        {
            // With nothing pending, the timer UI is stopped once.
            if (_ShowCoinTimeUI)
            {
                _ShowCoinTimeUI = false;
                UIManager.UIEventNotify(UIEventType.StopUpdateCoinTime, null);
            }
        }

        #endregion
        #region 注册币计算
        // While the player has coins, register coins (the pushable count) are topped up toward 5
        // every four seconds.
        if (_DataPlayer.CoinUsed <= 5 && _DataPlayer.Coin > 0)
        {
            if (Mathf.Floor(Time.time - _LastRegisterCoinTime) >= 4)
            {
                _LastRegisterCoinTime = Time.time;
                // The top-up is capped by the balance: with 50 coins and 2 registered it adds 3 to
                // reach 5, but with 3 coins and 1 registered it adds 2 to reach 3.
                _DeltaCoinNum = _DataPlayer.Coin - 5;
                if (_DeltaCoinNum < 0)
                {
                    _DeltaCoinNum = _DataPlayer.Coin - _DataPlayer.CoinUsed;
                }
                else
                {
                    _DeltaCoinNum = 5 - _DataPlayer.CoinUsed;
                }
                //添加金币
                StartCoroutine("AddRegisterCoinNum");
            }
        }
        #endregion
    }

    /// <summary>
    /// Adds the register coin number.
    /// </summary>
    /// <returns>The register coin number.</returns>
    private IEnumerator AddRegisterCoinNum()
    {
        // Adds the computed top-up one coin every 0.2 seconds through the RegisterCoinNum setter,
        // so three coins take 0.6 seconds, well inside the four-second interval.
        _CoinIndexRes = 0;//真正刷新过的值
        while (_CoinIndexRes < _DeltaCoinNum)
        {
            yield return new WaitForSeconds(0.2f);
            RegisterCoinNum++;
            _CoinIndexRes++;
        }
    }

    /// <summary>
    /// Plaers the change jewel.
    /// </summary>
    /// <param name="num">Number.</param>
    public void PlayerChangeJewel(int num)
    {
        // Adds a signed amount to the jewel balance with no lower bound, logs the new value and
        // refreshes the jewel UI.
        _DataPlayer.Jewel += num;
        Debug.Log("+++++++++++++++++++++++++++" + _DataPlayer.Jewel);
        UIManager.UIEventNotify(UIEventType.UpdateJewel, null);
    }
    #endregion
    #region 游戏任务检测
    /// <summary>
    /// Update this instance.
    /// </summary>

    private void Update()
    {
        // Update is a state machine on the static MyGameState: GameLoading runs once after
        // GameStart, CoinGame runs the full game frame, and Pause keeps the task timer going and
        // shifts the time stamps.
        if (MyGameState == GameState.GameLoading)
        {
            #region LodingUI
            // Removes the loading screen, found by its tag.
            GameObject obj = GameObject.FindGameObjectWithTag("LoadingUI");
            Destroy(obj);
            #endregion
            #region charge

            #region 金币金钻更新
            // Pushes the restored balances and the bag to the UI once.
            UIManager.UIEventNotify(UIEventType.ChangeCoinNum, null);
            if (_ShowCoinTimeUI)
            {
                UIManager.UIEventNotify(UIEventType.UpdateCoinTime, null);
            }
            else
            {
                UIManager.UIEventNotify(UIEventType.StopUpdateCoinTime, null);
            }
            UIManager.UIEventNotify(UIEventType.CoinUseable, null);
            UIManager.UIEventNotify(UIEventType.UpdateJewel, null);
            #endregion
            #region 初始化若干物体
            UIManager.UIEventNotify(UIEventType.UpdatePlayerBag, null);
            #endregion

            #region 欢迎界面
            // A first login or a balance already at 80 gets the welcome panel without coins, and
            // the first-login flag is cleared.
            if (_DataPlayer.IsFirstLogin)
            {
                _DataPlayer.IsFirstLogin = false;
                UIManager.UIEventNotify(UIEventType.ShowNoCoinWelcomePanel, null);
            }
            else if (_DataPlayer.Coin >= 80)
            {
                UIManager.UIEventNotify(UIEventType.ShowNoCoinWelcomePanel, null);
            }
            else
            {
                // Offline time since the saved MyData stamp, in whole minutes: 2 days, 3 hours and
                // 10 minutes count as 10 + 180 + 2880 = 3070.
                TimeSpan ts = DateTime.Now - _DataPlayer.MyData.ToLocalTime();
                int tsTime = ts.Minutes + ts.Hours * 60 + ts.Days * 24 * 60;
                // A negative or zero gap grants nothing and shows the panel without coins.
                if (tsTime < 0)
                {
                    UIManager.UIEventNotify(UIEventType.ShowNoCoinWelcomePanel, null);
                }
                else if (tsTime == 0)
                {

                    UIManager.UIEventNotify(UIEventType.ShowNoCoinWelcomePanel, null);
                }
                else if (tsTime + _DataPlayer.Coin > 80)
                {
                    // One coin is granted per offline minute, capped so the balance reaches at
                    // most 80: with 70 coins and 25 minutes the grant is 10, while with 50 coins
                    // and 20 minutes it is the full 20 in the next branch.
                    int createCoinNumber = 80 - _DataPlayer.Coin;
                    UIManager.UIEventNotify(UIEventType.ShowCoinWelcomePanel, new UIEventParam(createCoinNumber));
                    PlayerGetCoin(createCoinNumber);
                }
                else if (tsTime + _DataPlayer.Coin <= 80)
                {
                    //用Time算下来的总钱数
                    UIManager.UIEventNotify(UIEventType.ShowCoinWelcomePanel, new UIEventParam(tsTime));
                    PlayerGetCoin(tsTime);
                }
            }
            #endregion
            #endregion
            // Loading always ends in Pause; the coin game starts when CoinGame is called.
            MyGameState = GameState.Pause;
        }
        else if (MyGameState == GameState.CoinGame)
        {
            // A coin-game frame runs in this order: tasks, dropped objects, combo timeout, idle
            // animation, player controller, coin timers, tongue and basket, one special event,
            // scene event window, then scene flyers.
            ShareTaskManage.Loop();
            #region 掉落部分
            ProcessDropObj();
            #region 连击部分
            GetComboReward();
            // After 60 seconds without a counted drop, the DaDun animation plays and the timer
            // restarts.
            if (Time.time - _DropTime > 60f)
            {
                PlayAnimations(GameAniType.DaDun);
                _DropTime = Time.time;
            }
            #endregion
            #endregion
            SharePlayerController.Loop();
            CoinCount();
            Loop();
            #region 物体生成判断
            ProcessSpecialCoin();

            #region 关卡部分
            #region 关卡机制
            // The scene event starts once the stay passes 25 seconds and stops after 55 seconds.
            if (!_CurrentGameLevel.bSpecailEvent && _DataPlayer.SceneTime > 25f)
            {
                _CurrentGameLevel.SpecailEvent();
            }
            else if (_CurrentGameLevel.bSpecailEvent && _DataPlayer.SceneTime > 55f)
            {
                _CurrentGameLevel.StopSceneEvent();
            }
            #endregion
            #endregion
            #endregion
            #region 场景飞行物
            // A flyer launches when the running time reaches the current entry of
            // SceneFlyDeltaTimeArray; after the last entry, that entry is raised by
            // _SceneFlyTimeMax each time. With entries 10, 30, 60, flyers launch at 10, 30, 60,
            // 120, 180 seconds and so on, and the array is changed in place.
            _SceneFlyTime += Time.deltaTime;
            if (_SceneFlyTime >= SceneFlyDeltaTimeArray[_SceneFlyCreateCount])
            {
                SceneFly();
                if (_SceneFlyCreateCount == SceneFlyDeltaTimeArray.Length - 1)
                {
                    _SceneFlyCreateCount = SceneFlyDeltaTimeArray.Length - 1;
                    SceneFlyDeltaTimeArray[_SceneFlyCreateCount] = SceneFlyDeltaTimeArray[_SceneFlyCreateCount] + _SceneFlyTimeMax;
                }
                else
                {
                    _SceneFlyCreateCount++;
                }
            }
            #endregion
            #region 飞行
            // Keeps the current flyer moving along its spline in every coin-game frame.
            if (_SplineController != null)
            {
                _SplineController.ContinueFly();
            }
            #endregion
        }
        else if (MyGameState == GameState.Pause)
        {
            // While paused, the task manager still ticks, and the regen, register and idle time
            // stamps move forward by the frame time so paused time does not count toward them; the
            // flyer is stopped.
            ShareTaskManage.Loop();
            _LastCoinTime += Time.deltaTime;
            _LastRegisterCoinTime += Time.deltaTime;
            _DropTime += Time.deltaTime;
            if (_SplineController != null)
            {
                _SplineController.Stop();
            }
        }
    }

    #endregion
    #region 游戏状态
    /// <summary>
    /// Games the pause.
    /// </summary>
    public static void GamePause()
    {
        // Repeated pauses are ignored, so LastState keeps the state from before the first pause.
        if (MyGameState == GameState.Pause)
        {
            return;
        }
        LastState = MyGameState;
        MyGameState = GameState.Pause;
        UIManager.UIEventNotify(UIEventType.ShowBlackPanel, null);
    }

    /// <summary>
    /// Coins the game.
    /// </summary>
    public static void CoinGame()
    {
        // Enters the coin game from any other state and hides the black panel; calling it while
        // already playing does nothing.
        if (MyGameState == GameState.CoinGame)
        {
            return;
        }
        if (MyGameState == GameState.BearGame)
        {
        }
        MyGameState = GameState.CoinGame;
        UIManager.UIEventNotify(UIEventType.HideBlackPanel, null);
    }

    /// <summary>
    /// Continues the game.
    /// </summary>
    public static void ContinueGame()
    {
        // Restores the state saved by GamePause, and returning to the bear game also sets
        // Time.timeScale back to 1. For any other saved state MyGameState is left as it is, but
        // the panel is still hidden.
        if (LastState == GameState.CoinGame)
        {
            MyGameState = GameState.CoinGame;
        }
        else if (LastState == GameState.BearGame)
        {
            MyGameState = GameState.BearGame;
            Time.timeScale = 1;
        }
        UIManager.UIEventNotify(UIEventType.HideBlackPanel, null);
    }
    #endregion
    #region 游戏场景
    /// <summary>
    /// Changes the scene.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void ChangeScene(int id, bool effect)
    {
        // Without the effect the level is swapped at once and _CurrentGameLevel updated now. With
        // it, the transition effect starts and the swap happens half a second later in
        // ChangeSceneWithEffect, so the old level stays current until then.
        if (!effect)
        {
            _CurrentGameLevel = ShareGameSceneManage.ChangeScene(id);
        }
        else
        {
            ShareGameSceneManage.CreateChangeSceneEffect(id);
            StartCoroutine(ChangeSceneWithEffect(id));
        }
        // The level-bar sprites change after the same half-second delay.
        StartCoroutine(ChangeSceneLVSprite(id));
        _DataPlayer.SceneID = id;
        // Only changes with the effect reset the stay clock; the startup restore and the return to
        // the rain forest in Loop keep SceneTime as it was.
        if (effect)
        {
            _DataPlayer.SceneTime = 0;
        }
        // Sets how long the new scene lasts before Loop returns to the rain forest.
        GetSceneTime(id);
    }

    /// <summary>
    /// Changes the state of the scene LV sprite.
    /// </summary>
    /// <returns>The scene LV sprite.</returns>
    /// <param name="id">Identifier.</param>
    private IEnumerator ChangeSceneLVSprite(int id)
    {
        yield return new WaitForSeconds(0.5f);
        // Picks the filled and background sprite names for the five themed scenes; any other ID
        // leaves the sprites unchanged.
        switch (id)
        {
            case (int)SceneType.RainForest:
                LevelFilledSprite.spriteName = "EU-A1-19";
                LevelBackGroundSprite.spriteName = "EU-A1-18";
                break;
            case (int)SceneType.RedLotus:
                LevelFilledSprite.spriteName = "EU-A1-21";
                LevelBackGroundSprite.spriteName = "EU-A1-20";
                break;
            case (int)SceneType.Pyramid:
                LevelFilledSprite.spriteName = "EU-A1-23";
                LevelBackGroundSprite.spriteName = "EU-A1-22";
                break;
            case (int)SceneType.Tomb:
                LevelFilledSprite.spriteName = "EU-A1-25";
                LevelBackGroundSprite.spriteName = "EU-A1-24";
                break;
            case (int)SceneType.Volcano:
                LevelFilledSprite.spriteName = "EU-A1-27";
                LevelBackGroundSprite.spriteName = "EU-A1-26";
                break;
        }
    }

    /// <summary>
    /// Changes the scene with effect.
    /// </summary>
    /// <returns>The scene with effect.</returns>
    /// <param name="id">Identifier.</param>
    private IEnumerator ChangeSceneWithEffect(int id)
    {
        // After the half-second transition, plays the scene's music and swaps in the new level,
        // which then becomes _CurrentGameLevel.
        yield return new WaitForSeconds(0.5f);
        float SceneAddTime = 0f;
        if (id == (int)SceneType.RainForest)
        {
            BCSoundPlayer.Play(MusicEnum.Rainforest);
            SceneAddTime = 0;
        }
        else if (id == (int)SceneType.Pyramid)
        {
            BCSoundPlayer.Play(MusicEnum.Pyramid);
            SceneAddTime = PyramidStatyTime;
        }
        else if (id == (int)SceneType.Jungle)
        {

        }
        else if (id == (int)SceneType.Temple)
        {

        }
        else if (id == (int)SceneType.Seabed)
        {
            BCSoundPlayer.Play(MusicEnum.Seabed);
        }
        else if (id == (int)SceneType.Volcano)
        {
            BCSoundPlayer.Play(MusicEnum.Volcano);
            SceneAddTime = VolcanoStayTime;
        }
        else if (id == (int)SceneType.Tomb)
        {
            BCSoundPlayer.Play(MusicEnum.Catacombs);
            SceneAddTime = TombStatyTime;
        }
        else if (id == (int)SceneType.RedLotus)
        {
            BCSoundPlayer.Play(MusicEnum.RedLotus);
            SceneAddTime = RedStatyTime;
        }
        _CurrentGameLevel = ShareGameSceneManage.ChangeScene(id);
    }
    #endregion


    #region 场景动画
    /// <summary>
    /// Gets the scene time.
    /// </summary>
    /// <param name="id">Identifier.</param>
    private void GetSceneTime(int id)
    {
        // The stay length is GetSceneLastTime plus the scene's collection bonus, so the volcano
        // with a bonus of 6 lasts 66 seconds. The rain forest leaves _RestSceneTime untouched,
        // since Loop does not count time there.
        float SceneAddTime = 0;
        if (id == (int)SceneType.RainForest)
        {
            SceneAddTime = 0;
        }
        else if (id == (int)SceneType.Pyramid)
        {
            SceneAddTime = PyramidStatyTime;
        }
        else if (id == (int)SceneType.Jungle)
        {

        }
        else if (id == (int)SceneType.Temple)
        {

        }
        else if (id == (int)SceneType.Seabed)
        {

        }
        else if (id == (int)SceneType.Volcano)
        {
            SceneAddTime = VolcanoStayTime;
        }
        else if (id == (int)SceneType.Tomb)
        {
            SceneAddTime = TombStatyTime;
        }
        else if (id == (int)SceneType.RedLotus)
        {
            SceneAddTime = RedStatyTime;
        }
        if (id != (int)SceneType.RainForest)
        {
            _RestSceneTime = GetSceneLastTime(id) + SceneAddTime;
        }
    }

    /// <summary>
    /// Gets the length of the scene last time.
    /// </summary>
    /// <returns>The scene last time.</returns>
    /// <param name="id">Identifier.</param>
    private int GetSceneLastTime(int id)
    {
        // Base stay of 60 seconds for every scene ID.
        return 60;
    }
    #endregion

    #region 场景按钮

    /// <summary>
    /// Determines whether this instance can scene button use.
    /// </summary>
    /// <returns><c>true</c> if this instance can scene button use; otherwise, <c>false</c>.</returns>
    public bool CanSceneButtonUse()
    {
        // Defers to the current level's IsButton flag.
        return _CurrentGameLevel.IsButton;
    }
    #endregion
    #region 彩蛋部分

    private int GetRandomSceneFlyObjID()
    {
        // Integer range 0 to 6, the same seven IDs that playsound and GetSceneFly receive.
        return UnityEngine.Random.Range(0, 7);
    }

    /// <summary>
    /// Plays the sound.
    /// </summary>
    /// <returns>The sound.</returns>
    /// <param name="id">Identifier.</param>
    private IEnumerator playsound(int id)
    {
        // Plays the flyer's sound three seconds after launch, one sound per ID from 0 to 6.
        yield return new WaitForSeconds(3f);
        switch (id)
        {
            case 0: BCSoundPlayer.Play(MusicEnum.Parrot); break;
            case 1: BCSoundPlayer.Play(MusicEnum.Hammer); break;
            case 2: BCSoundPlayer.Play(MusicEnum.Seagull); break;
            case 3: BCSoundPlayer.Play(MusicEnum.Balloon); break;
            case 4: BCSoundPlayer.Play(MusicEnum.Jellyfish); break;
            case 5: BCSoundPlayer.Play(MusicEnum.Drum); break;
            case 6: BCSoundPlayer.Play(MusicEnum.Bat); break;
        }
    }

    private void SceneFly()
    {
        // Each launch replaces the previous carrier and flyer. Without the Mover prefab nothing
        // happens; otherwise a fresh carrier is parented under CoinGameRoot, and its
        // SplineController becomes the one Update drives.
        if (_MovePre)
        {
            if (_MoveObj)
            {
                Destroy(_MoveObj);
            }
            _MoveObj = GameObject.Instantiate(_MovePre);
            _MoveObj.transform.parent = CoinGameRoot.transform;

            PlayAnimations(GameAniType.ZuoYouPiao);

            _MoveObj.transform.rotation = Quaternion.Euler(Vector3.zero);
            _SplineController = _MoveObj.GetComponent<SplineController>();
        }
        else
        {
            return;
        }
        if (_FlyObj)
        {
            Destroy(_FlyObj);
        }

        // A random flyer model from the scene manager rides on the carrier at its origin, and
        // _FlyGift lets CreateFlyGift drop one gift during this flight.
        int id = GetRandomSceneFlyObjID();
        _FlyObj = GameObject.Instantiate(ShareGameSceneManage.GetSceneFly(id));
        StartCoroutine(playsound(id));
        _FlyGift = true;
        if (_MoveObj != null)
        {
            _FlyObj.transform.parent = _MoveObj.transform;
            _FlyObj.transform.localPosition = Vector3.zero;
        }
        else
        {
            return;
        }
        if (_SplineController != null)
        {
            // One of the first four FlyPath entries is activated and used as the spline, so
            // FlyPath needs at least four entries.
            int flyPathIndex = UnityEngine.Random.Range(0, 4);
            NGUITools.SetActive(FlyPath[flyPathIndex].gameObject, true);
            _SplineController.SplineRoot = FlyPath[flyPathIndex];
        }
        else
        {
            return;
        }
    }
    #endregion

    #region 辅助方法
    /// <summary>
    /// Converts to vector3.
    /// </summary>
    /// <returns>The to vector3.</returns>
    /// <param name="vstring">Vstring.</param>
    private Vector3 ConvertToVector3(string vstring)
    {
        // Expects the "(x, y, z)" text that Vector3.ToString writes. The first and last characters
        // are dropped, the rest is split on commas, and each part is parsed with the invariant
        // culture, so "(1.5, 2, -3)" gives (1.5, 2, -3); fewer than three parts throws.
        vstring = vstring.Remove(0, 1);
        vstring = vstring.Remove(vstring.Length - 1, 1);
        string[] vector3 = vstring.Split(',');
        float[] vector3Num = new float[3];
        for (int i = 0; i < 3; i++)
        {
            vector3Num[i] = float.Parse(vector3[i], System.Globalization.CultureInfo.InvariantCulture);
        }
        return new Vector3(vector3Num[0], vector3Num[1], vector3Num[2]);
    }
    #endregion




    public void PlayAnimations(GameAniType ani)
    {
        // All scene animations go to the current level, which must already be set; GameStart
        // assigns it through ChangeScene.
        _CurrentGameLevel.PlayAnimation(ani);
    }

    /// <summary>
    /// Destroies the object.
    /// </summary>
    /// <param name="g">The g.</param>
    public void DestroyObj(GameObject g)
    {
        ShareBCObjManger.DestroyObj(g);
    }

    /// <summary>
    /// Use scene spider.
    /// </summary>
    //蜘蛛事件
    public void SpiderStart()
    {
        // One spider always starts. A roll from 0 to 99 below OtherSpider starts a second one and
        // announces it, so OtherSpider 10 gives a 10 percent chance.
        SpiderControl.SpiderStart();
        if (UnityEngine.Random.Range(0, 100) < OtherSpider)
        {
            SpiderControl.SpiderStart();
            UIManager.UIEventNotify(UIEventType.ShowOtherSpider, new UIGiftParam((int)BCGameObjMapping.Trinket, SpiderControl.SelfPos));
        }
    }

    /// <summary>
    /// Changes the coin.
    /// </summary>
    /// <param name="id">Identifier.</param>
    public void ChangeCoin(int id)
    {
        ShareBCObjManger.ChangeCoin(id);
    }
    #region 关卡工具

    /// <summary>
    /// Creates the level U gift.
    /// </summary>
    public void CreateLvUpGift(List<int> giftIDList)
    {
        // Drops a gift from (0, 15, 0) that carries the given reward IDs in its BCGift component.
        GameObject gift = GameObject.Instantiate(GiftObj, new Vector3(0, 15f, 0), Quaternion.Euler(Vector3.zero)) as GameObject;
        BCGift giftScript = gift.GetComponent<BCGift>();
        giftScript.GiftIDList = giftIDList;
    }

    public void CreateFlyGift()
    {
        // Releases at most one gift per flight, at the flyer's current position, parented under
        // CoinRoot with the coins.
        if (_FlyGift)
        {
            GameObject gift = GameObject.Instantiate(GiftObj, new Vector3(_FlyObj.transform.position.x, _FlyObj.transform.position.y, _FlyObj.transform.position.z), Quaternion.Euler(new Vector3(270, 0, 0))) as GameObject;
            gift.transform.parent = CoinRoot.transform;
            _FlyGift = false;
        }
    }
    #endregion
    #region 等级设定
    /// <summary>
    /// Inits the levelup.
    /// </summary>
    public void InitLevelup()
    {
        // Loads one JSON LevelJson per line into LevelUpDic, keyed by level. The bar and reward
        // code read both the current and the next level, so every level from 1 to 300 must be
        // present.
        TextAsset txt = Resources.Load("levelup", typeof(TextAsset)) as TextAsset;

        StreamReader reader = new StreamReader(new MemoryStream(txt.bytes));

        try
        {
            string readStr;

            LevelJson levelJson;

            while ((readStr = reader.ReadLine()) != null)
            {
                levelJson = JsonFx.Json.JsonReader.Deserialize<LevelJson>(readStr);
                LevelUPReward levelReward = new LevelUPReward(levelJson);
                LevelUpDic.Add(levelReward.Level, levelReward);
            }
        }
        finally
        {
            if (reader != null)
            {
                reader.Dispose();
            }
        }
    }

    #endregion
    #region 升级奖励
    /// <summary>
    /// Creates the level U effect.
    /// </summary>
    public void CreateLevelUPEffect()
    {
        // Plays the level-up effect at LevelUPEffectPos for four seconds.
        GameObject effect = Instantiate(LevelEffectObj, LevelUPEffectPos, Quaternion.Euler(Vector3.zero)) as GameObject;
        Destroy(effect, 4f);
    }
    /// <summary>
    /// 处理玩家经验.
    /// </summary>
    public int PlayGetExp(int exp)
    {
        // At the cap, when both the level and _NextLevel are 300, experience is no longer added
        // and 0 is returned.
        if (_NextLevel == 300 && _DataPlayer.Level == _NextLevel)
        {
            return 0;
        }
        _DataPlayer.Exp += exp;
        // At most one level is gained per call, even if the gain covers several thresholds. For
        // example, at level 5 with 150 experience, a threshold of 160 for level 6 and a gain of 20
        // make 170, which moves the player to level 6 and _NextLevel to 7.
        if (LevelUpDic[_NextLevel].Exp <= _DataPlayer.Exp)
        {
            //升级奖励
            _DataPlayer.Level = _NextLevel;//刷新等级
            if (_NextLevel < 300)
            {
                _NextLevel++;
            }
            UIManager.UIEventNotify(UIEventType.ShowLevelUPAllScreenEffect, null);
            LevelLabel.text = "LV" + _DataPlayer.Level.ToString();
            //生成物体
            Vector3 po = new Vector3(0, 20f, 0);
            // Rewards are queued as special events from the new level's table and take effect
            // through SpecialCoinAction; the special reward is queued only when its ID is
            // positive.
            SpecialEventQueue.Enqueue(GetLevelUPRewardID());
            int id = GetSpecialLevelUPRewardID();
            if (id > 0)
            {
                SpecialEventQueue.Enqueue(id);
            }
            PlayAnimations(GameAniType.KaiXin);
        }
        // Below the cap, the bar shows progress between the current and next thresholds; at 300 it
        // stays full.
        if (_NextLevel < 300)
        {
            LevelFilledSprite.fillAmount = (_DataPlayer.Exp - LevelUpDic[_NextLevel - 1].Exp) * 1.0f / (LevelUpDic[_NextLevel].Exp - LevelUpDic[_NextLevel - 1].Exp);
        }
        else
        {
            LevelFilledSprite.fillAmount = 1.0f;
        }
        // Returns the level after any level-up.
        return _DataPlayer.Level;
    }

    private int GetLevelUPRewardID()
    {
        // Also spawns the level-up effect. Builds running weight totals for the level's rewards
        // and picks one; RewardList must not be empty, and -1 is returned only when no total
        // exceeds the roll, as when all weights are zero.
        int maxWeight = LevelUpDic[_DataPlayer.Level].RewardList.Count;

        CreateLevelUPEffect();

        List<int> weightList = new List<int>();
        weightList.Add(LevelUpDic[_DataPlayer.Level].RewardList[0].Weight);
        for (int i = 1; i < maxWeight; i++)
        {
            weightList.Add(weightList[i - 1] + LevelUpDic[_DataPlayer.Level].RewardList[i].Weight);
        }
        int random = UnityEngine.Random.Range(0, weightList[maxWeight - 1]);//0~
        for (int i = 0; i < maxWeight; i++)
        {
            if (random < weightList[i])
            {
                return LevelUpDic[_DataPlayer.Level].RewardList[i].ItemID;
            }
        }
        return -1;
    }

    private int GetSpecialLevelUPRewardID()
    {
        // Returns the first special reward of the level, or -1 when the level has none.
        int maxWeight = LevelUpDic[_DataPlayer.Level].SpecialList.Count;
        if (maxWeight == 0)
        {
            return -1;
        }
        return LevelUpDic[_DataPlayer.Level].SpecialList[0].ItemID;
    }
    #endregion
    #region 物体掉落角度部分

    /// <summary>
    /// Gets the coin drop angle.
    /// </summary>
    /// <returns>The coin drop angle.</returns>
    public float GetCoinDropAngle()
    {
        // The running weights are rebuilt only when the level has changed since the last call and
        // are reused otherwise; GameStart sets _LastLevel to Level - 1 to force the first build.
        if (_LastLevel != _DataPlayer.Level)
        {
            _LastLevel = _DataPlayer.Level;
            CoinDropAngleWeight = new List<int>();
            #region 权重参数

            CoinDropAngleWeight.Add(LevelUpDic[_DataPlayer.Level].CoinDropList[0].Weight);
            int Max = LevelUpDic[_DataPlayer.Level].CoinDropList.Count;
            for (int i = 1; i < Max; i++)
            {
                CoinDropAngleWeight.Add(CoinDropAngleWeight[i - 1] + LevelUpDic[_DataPlayer.Level].CoinDropList[i].Weight);
            }

            #endregion
        }

        // Weighted pick of a drop angle for the current level; 0 is returned only if no total
        // exceeds the roll.
        int maxWeight = LevelUpDic[_DataPlayer.Level].CoinDropList.Count;
        int random = UnityEngine.Random.Range(0, CoinDropAngleWeight[maxWeight - 1]);//0~
        for (int i = 0; i < maxWeight; i++)
        {
            if (random < CoinDropAngleWeight[i])
            {
                return LevelUpDic[_DataPlayer.Level].CoinDropList[i].Angle;
            }
        }
        return 0;
    }
    #region 任务部分

    #region ui方法

    /// <summary>
    /// Creates the task object.
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="time">Time.</param>
    public void CreateTaskObj(int id, int time)
    {
        // Spawns the task object at (0, 20, 0) with the DouShu spawn-point state, which makes
        // ProcessDropObj run the task check when it drops. A BCTaskShow then shows the time limit
        // attached to the object.
        GameObject taskObj = ShareBCObjManger.BCGameObjFactory(id, new Vector3(0, 20f, 0), Vector3.forward, Vector3.zero);
        BCGameObj taskProperty = taskObj.GetComponent<BCGameObj>();
        if (taskProperty != null)
        {
            taskProperty.State = (int)ObjState.SpawnPointDouShu;
        }
        GameObject taskShowObj = Instantiate(ShowTaskobj);
        BCTaskShow taskShow = taskShowObj.GetComponent<BCTaskShow>();
        taskShow.CreateTaskTime(taskObj.transform, time);
    }
    #endregion

    #endregion

    /// <summary>
    /// Gets the ICON name.
    /// </summary>
    /// <returns>The ICON name.</returns>
    /// <param name="id">Identifier.</param>
    public string GetICONName(int id)
    {
        return ShareBCObjManger.GetObjIcon(id);
    }
    #endregion
    #region 场景飞行物品优化

    private void InitSceneFlyReward()
    {
        // Loads one JSON SceneJsonInfo per line, keyed by its ID.
        TextAsset txt = Resources.Load("SceneFly", typeof(TextAsset)) as TextAsset;

        StreamReader reader = new StreamReader(new MemoryStream(txt.bytes));

        try
        {
            string readStr;

            SceneJsonInfo sceneJsonInfo;

            while ((readStr = reader.ReadLine()) != null)
            {
                sceneJsonInfo = JsonFx.Json.JsonReader.Deserialize<SceneJsonInfo>(readStr);
                SceneFlyReward sceneFlyReward = new SceneFlyReward(sceneJsonInfo);
                SceneFlyDic.Add(sceneJsonInfo.ID, sceneFlyReward);
            }
        }
        finally
        {
            if (reader != null)
            {
                reader.Dispose();
            }
        }
        // Weight lists are built for keys 0 to Count - 1, so the table's IDs must run from 0
        // without gaps.
        for (int i = 0; i < SceneFlyDic.Count; i++)
        {
            SceneFlyWeightDic[i] = new List<int>();
            for (int j = 0; j < SceneFlyDic[i].RewardList.Count; j++)
            {
                if (j == 0)
                {
                    SceneFlyWeightDic[i].Add(SceneFlyDic[i].RewardList[j].Weight);
                }
                else
                {
                    SceneFlyWeightDic[i].Add(SceneFlyWeightDic[i][j - 1] + SceneFlyDic[i].RewardList[j].Weight);
                }
            }
        }
    }

    /// <summary>
    /// Gets the scene fly reward.
    /// </summary>
    /// <returns>The scene fly reward.</returns>
    private int GetSceneFlyReward()
    {
        //先获取一个随机数根据存储情况确定RewardID
        int random = UnityEngine.Random.Range(0, 100);//0~MaxWeight	
        // Entries are tried in ID order, and one whose Unlock is below the player level is
        // skipped. The first eligible entry with a running total above the 0 to 99 roll supplies
        // the item, so at level 12 an entry with Unlock 10 is skipped and one with Unlock 30 is
        // used; if nothing matches, a plain coin is returned.
        int Summax = SceneFlyDic.Count;
        int index;
        for (int i = 0; i < Summax; i++)
        {
            //当前玩家等级等于等级，或者是区间内的等级.
            if (_DataPlayer.Level <= SceneFlyDic[i].Unlock)
            {
                int maxWeight = SceneFlyWeightDic[i].Count;
                for (index = 0; index < maxWeight; index++)
                {
                    if (random < SceneFlyWeightDic[i][index])
                    {
                        return SceneFlyDic[i].RewardList[index].ItemID;
                    }
                }
            }
        }
        return (int)BCGameObjMapping.Coin;
    }

    /// <summary>
    /// Sets the scene basket state.
    /// </summary>
    /// <param name="b">If set to <c>true</c> b.</param>
    public void SetSceneBasketState(bool b)
    {
        ShareGameSceneManage.SetBasketState(b);
    }

    public void UniqueSkill()
    {
        // Fires the tree, super tongue and quake directly instead of through the queue; a busy
        // tree or quake still re-queues itself as usual.
        SpecialCoinAction((int)BCGameObjMapping.Tree);
        SpecialCoinAction((int)BCGameObjMapping.SuperTongue);
        SpecialCoinAction((int)BCGameObjMapping.ThingFallDown);
        UIManager.UIEventNotify(UIEventType.ShowBigSkill, null);
    }

    public void PlayerBagAddItem(int id, int num)
    {

        // Routes by object type: eight item IDs map to bag slots 0 to 7 and add num, and other
        // items only refresh the bag UI. Coins and jewels add num, a collection adds one piece
        // whatever num is, and bank notes and fruit do nothing.
        BCGameObjectType objType = ShareBCObjManger.GetObjType(id);

        switch (objType)
        {
            case BCGameObjectType.Item:
                if (id == (int)BCGameObjMapping.Penguin)
                {
                    _DataPlayer.PlayerBag[0] += num;
                }
                else if (id == (int)BCGameObjMapping.Strech)
                {
                    _DataPlayer.PlayerBag[1] += num;
                }
                else if (id == (int)BCGameObjMapping.ThingFallDown)
                {
                    _DataPlayer.PlayerBag[2] += num;
                }
                else if (id == (int)BCGameObjMapping.BigCoin)
                {
                    _DataPlayer.PlayerBag[3] += num;
                }
                else if (id == (int)BCGameObjMapping.Snake)
                {
                    _DataPlayer.PlayerBag[4] += num;
                }
                else if (id == (int)BCGameObjMapping.Tentacles)
                {
                    _DataPlayer.PlayerBag[5] += num;
                }
                else if (id == (int)BCGameObjMapping.Ghost)
                {
                    _DataPlayer.PlayerBag[6] += num;
                }
                else if (id == (int)BCGameObjMapping.Petals)
                {
                    _DataPlayer.PlayerBag[7] += num;
                }
                UIManager.UIEventNotify(UIEventType.UpdatePlayerBag, null);
                break;
            case BCGameObjectType.Coin:
                PlayerGetCoin(num);
                break;
            case BCGameObjectType.Collection:
                PlayerAddCollection(id);
                break;
            case BCGameObjectType.BankNote:
                break;
            case BCGameObjectType.Jewel:
                PlayerChangeJewel(num);
                break;
            case BCGameObjectType.Fruit:
                break;
            default:
                break;
        }
    }
    #endregion


    private void OnDestroy()
    {
		// Closes the analytics session started in Awake.
		TalkingDataGA.OnEnd();
    }

    private void OnApplicationQuit()
    {
        // Saves player and coin data when the application quits.
        DataPlayerController.getInstance().Save();
        DataCoinController.getInstance().Save();
    }


    #region 广告部分
    #region banner
    private void ShowBanner()
    {
        // Only Android and iPhone builds request a bottom smart banner; other platforms return
        // before anything is loaded or counted.
        if (Application.platform == RuntimePlatform.Android)
        {
            View = new BannerView("YOUR_ANDROID_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            View = new BannerView("YOUR_IOS_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
        }
        else
        {
            return;
        }
        AdRequest request = new AdRequest.Builder().Build();
        View.LoadAd(request);
        // Load failures go to OnAdFailedToLoad, which destroys this banner and requests a new one;
        // bannerLoadCount counts the attempts.
        View.OnAdFailedToLoad += OnAdFailedToLoad;
        bannerLoadCount = bannerLoadCount + 1;
    }
    /// <summary>
    /// Logs the ad failed to load.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Each failure destroys the view and calls ShowBanner again immediately, so requests
        // repeat until one loads.
        View.Destroy();
        View = null;
        ShowBanner();
        Debug.Log("加载banner失败＋＋＋＋＋");
    }
    #endregion
    #region interstitial
    /// <summary>
    /// Shows the ads.
    /// </summary>
    public void ShowAds()
    {
        //加载广告的次数增加
        interstitialLoadCount = interstitialLoadCount + 1;
        // interstitialLoadCount rises before the platform check, so it counts calls on every
        // platform. On Android and iPhone a new interstitial is requested and its failed, loaded
        // and closed events are hooked up.
        if (Application.platform == RuntimePlatform.Android)
        {
            interstitial = new InterstitialAd("YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            interstitial = new InterstitialAd("YOUR_IOS_INTERSTITIAL_AD_UNIT_ID");
        }
        else
        {
            return;
        }
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        interstitial.OnAdFailedToLoad += OninterstitialFailedToLoad;
        interstitial.OnAdClosed += OninterstitialClosed;
        interstitial.OnAdLoaded += OninterstitialLoaded;
    }

    /// <summary>
    /// Oninterstitials the failed to load.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void OninterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Destroys the failed ad and requests another one right away.
        interstitial.Destroy();
        interstitial = null;
        ShowAds();
        Debug.Log("加载interstitial失败＋＋＋＋＋");
    }

    /// <summary>
    /// Oninterstitials the loaded.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void OninterstitialLoaded(object sender, EventArgs args)
    {
        // A loaded ad is shown at once only after at least two completed tasks; otherwise it waits
        // for a later Show call.
        if (BCTaskManage.TaskCompleteTime >= 2)
        {
            Show();
        }
    }

    /// <summary>
    /// Oninterstitials the closed.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="args">Arguments.</param>
    private void OninterstitialClosed(object sender, EventArgs args)
    {
        // Closing the ad resets the task count, so the next automatic showing needs two more
        // completed tasks.
        BCTaskManage.TaskCompleteTime = 0;
    }

	public void Show()
    {
        // Shows an interstitial that is ready; otherwise it starts a new load, which
        // OninterstitialLoaded shows if the task count has reached two.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            ShowAds();
        }
    }
    #endregion
    #endregion

    #region enum
    /// <summary>
    /// Seven stages of the super-tongue coin rain; the integer values 0 to 6 enter the row z
    /// formula, and State7 ends the coroutine.
    /// </summary>
    public enum CoinMode
    {
        State1,
        State2,
        State3,
        State4,
        State5,
        State6,
        State7
    }
    #endregion

}
