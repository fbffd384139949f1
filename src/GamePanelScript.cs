/*
 * Drives the main in-game HUD: coin and jewel counters, coin-slot indicators, countdown labels,
 * combo and fail popups, gift icons and short-lived effect prefabs. Awake publishes the component
 * as the static Instance and subscribes the static OnEvent to many UIManager event types. OnEvent
 * then routes each event through Instance, so events must not be dispatched before Awake has run.
 * Most popups are cloned from prefabs, parented under this panel and given a TweenAlpha fade;
 * OnShowComBoFinished destroys each one when its fade ends. Button clicks arrive by object name in
 * OnClickEventEntry, which changes the scene or opens other panels.
 */
using UnityEngine;
using System.Collections;

public class GamePanelScript : MonoBehaviour
{
    /// <summary>
    /// Local start point of the coin flight in ShowTaskUI; the clone is placed here before it
    /// moves.
    /// </summary>
    public float CoinEffectX;
    public float CoinEffectY;

    /// <summary>
    /// Local end point that ShowTaskUI moves the clone toward.
    /// </summary>
    public float CoinSpriteX;
    public float CoinSpriteY;

    /// <summary>
    /// Duration in seconds of that flight. The speed on each axis is distance divided by this
    /// value, so it must be above zero.
    /// </summary>
    public float UITime;

    //background arrButton's UISprite
    public UISprite ArrButtonBackGround;

    //the Sprite name string when left key be pressed
    public string LeftName;

    /// <summary>
    /// Set in Awake; every static method in this class works through it.
    /// </summary>
    public static GamePanelScript Instance;

    //the Sprite name string when right key be pressed
    public string RightName;

    public UILabel TaskLabel;

    /// <summary>
    /// Two-digit countdown label written by SetTime.
    /// </summary>
    public UILabel TimeLabel;

    public UIButtonTween BP;      

    public UISprite TipeSprite;

    public GameObject TaskRootObj;

    public GameObject LevelUPPanel;

    //the label before coin sprite,to show clock time
    public UILabel CoinTimeLabel;

    public GameObject GiftUI;

    /// <summary>
    /// Sprite name that ShowCoinUseable gives to slots that are available.
    /// </summary>
    public string CoinShowName = "c";

    /// <summary>
    /// Sprite name that ShowCoinUseable gives to the remaining slots.
    /// </summary>
    public string CoinHideName = "Aeu-07";

    //True coin counter
    public UILabel CoinLabel;

    public UILabel JewelLabel;

    /// <summary>
    /// Indicator sprites. ShowCoinUseable writes indices 0 to 4, so the array needs at least five
    /// entries. EnterBearGame hides all of them and EnterCoinGame shows them again.
    /// </summary>
    public UISprite[] CoinUseableShowArry;

    public GameObject PanelObj;

    public GameObject GoldAddObj;

    public UISprite CoinSprite;

    /// <summary>
    /// Combo prefabs by level: entries 0 to 4 serve levels 1 to 5 in StartComboEffect, and entry 5
    /// is the fail popup in ShowComboEffect.
    /// </summary>
    public GameObject[] ComBoPre;

    public GameObject ComBoLabel;

    /// <summary>
    /// Overlay activated by ShowBlackPanel while play is paused.
    /// </summary>
    public UISprite BlackPanel;

    /// <summary>
    /// Countdown value that SetTime decrements before displaying it.
    /// </summary>
    private float _Time;

    public GameObject SceneButtonRoot;

    private BCGameWorld _ShareWord;

    public GameObject LabObj;

    public GameObject SpiderObj;

    public GameObject DoubleCoinObj;

    public GameObject GotLostCoinObj;

    public GameObject GotLostCollectionObj;

    /// <summary>
    /// Container of the coin countdown; UpdateCoinTime shows it and StopUpdateCoinTime hides it.
    /// </summary>
    public GameObject CoinTimeRoot;

    public GameObject CollectionPre;

    public GameObject AchievementPre;

    /// <summary>
    /// Tween toggled by the ShowWait and StopWait events, guarded by _ShowWait.
    /// </summary>
    public UIButtonTween WaitForPanelTween;

    /// <summary>
    /// Tracks whether the wait tween is currently shown, so a repeated ShowWait or StopWait event
    /// does not play it again.
    /// </summary>
    private bool _ShowWait = false;

    private HttpClient _MyClient;

    public UISprite JewelSpriteButton;

    public GameObject BigSkill;

    /// <summary>
    /// This field and the next two hold the most recent label built by ShowComBoLabel; each call
    /// overwrites them.
    /// </summary>
    private GameObject _ComboObj;

    private TweenPosition _TweenPos;

    private UILabel _ComBoLabel;

    /// <summary>
    /// Latest combo object spawned by StartComboEffect, overwritten on every spawn.
    /// </summary>
    public GameObject _Combo;

    private float _ComboY;

    void Awake()
    {
        // Must run before any event is dispatched, because OnEvent is static and works through
        // Instance.
        Instance = this;
        _ShareWord = BCGameWorld.Instance;

        // Every registration points at the same static dispatcher; the event type selects the
        // branch inside OnEvent.
        UIManager.RegisterUIEventHander(UIEventType.CoinUseable, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ChangeCoinNum, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.UpdateCoinTime, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowComBo, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowBlackPanel, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.HideBlackPanel, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.EnterBearGame, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.EnterCoinGame, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowGiftUI, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowAddGoldEffect, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowX2Label, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowLeftFail, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowRightFail, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowLevelUPAllScreenEffect, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.UpdateJewel, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowRandomGiftUI, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.StopUpdateCoinTime, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowDropTwoCoin, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowGotLostCoin, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowGotLostCollection, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowOtherSpider, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowBigSkill, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowWait, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.StopWait, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowFristCollect, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowAchievement, OnEvent);

        UIManager.RegisterUIEventHander(UIEventType.ShowWait, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.StopWait, OnEvent);
    }

    public static void HideSprite()
    {
        // Deactivates the tip sprite only when it is currently active.
        if (Instance.TipeSprite.gameObject.activeSelf == true)
            Instance.TipeSprite.gameObject.SetActive(false);
    }
   
    /// <summary>
    /// Flips the background sprite between LeftName and RightName on each call. If the sprite has
    /// any other name, it becomes LeftName.
    /// </summary>
    public void ButtonChange(UITweener u)
    {
     
        if (ArrButtonBackGround.spriteName == LeftName)
        {
            ArrButtonBackGround.spriteName = RightName;
        }
        else
        {
            ArrButtonBackGround.spriteName = LeftName;
        }
    }

    public void OpenJewel()
    {
        UIManager.UIOpenPanel(PanelName.Shop);
    }

    /// <summary>
    /// Dispatches clicks by the clicked object's name. The scene-button chain runs only in the
    /// CoinGame state, and SceneButton2 to 4 do nothing. None of these branches returns, so control
    /// still reaches the checks below.
    /// </summary>
    public void OnClickEventEntry(GameObject obj)
    {
        if (BCGameWorld.MyGameState == GameState.CoinGame)
            if (obj.name == "SceneButton1")
            {
                _ShareWord.ChangeScene((int)SceneType.Pyramid, true);
            }
            else if (obj.name == "SceneButton2" ||
                     obj.name == "SceneButton3" ||
                     obj.name == "SceneButton4")
            {

            }
            else if (obj.name == "SceneButton5")
            {
                _ShareWord.ChangeScene((int)SceneType.Volcano, true);
            }
            else if (obj.name == "SceneButton6")
            {
                _ShareWord.ChangeScene((int)SceneType.Tomb, true);
            }
            else if (obj.name == "SceneButton7")
            {
                _ShareWord.ChangeScene((int)SceneType.RedLotus, true);
            }
        // The task-begin button is handled before the overlay guard, so it works even while the
        // task UI is open.
        if (obj.name == "TaskBeginButton")
        {
            if (UIManager.OnTaskUI)
                UIManager.UIEventNotify(UIEventType.HideTaskUI, null);
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
        }
        // While a scene or task overlay is open, the HUD buttons below are ignored.
        if (UIManager.OnSceneUI || UIManager.OnTaskUI)
            return;
        if (obj.name == "FriendButton")
        {
            UIManager.UIOpenPanel(PanelName.Friend);
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
        }
        else if (obj.name == "AchievementButton")
        {
            UIManager.UIOpenPanel(PanelName.Achievement);
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
        }
        else if (obj.name == "ItemButton")
        {
            UIManager.UIOpenPanel(PanelName.Item);
            BCSoundPlayer.Play(MusicEnum.ButtonClick);

        }
        else if (obj.name == "ShopButton")
        {
            UIManager.UIOpenPanel(PanelName.Shop);
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
        }
        else if (obj.name == "MoreButton")
        {
            UIManager.UIOpenPanel(PanelName.More);
            BCSoundPlayer.Play(MusicEnum.ButtonClick);

        }
        else if (obj.name == "coinButton")
        {
            // The coin button only logs and plays the click sound.
            Debug.Log("coin");
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
        }
        else if (obj.name == "jewelButton")
        {
            Debug.Log("jewel");
            UIManager.UIOpenPanel(PanelName.JewelPanel);
            BCSoundPlayer.Play(MusicEnum.ButtonClick);

        }
        else
        {
            // Any other name, including scene or task buttons that got past the guard, just plays
            // the click sound.
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
        }

    }

    public static void Show()
    {
        // Reactivates the HUD object through Instance.
        NGUITools.SetActive(Instance.gameObject, true);
    }

    private void SetTime()
    {
        // Decrements first, then shows two digits: a _Time of 10 becomes 9 and displays "09".
        TimeLabel.text = string.Format("{0:00}", _Time -= 1);
    }

    /// <summary>
    /// Lights the first coinUseable slots and dims the rest up to five. With 3, slots 0 to 2 get
    /// CoinShowName and slots 3 to 4 get CoinHideName. The array must have at least five entries,
    /// and coinUseable must be at most five, or indexing goes past the end.
    /// </summary>
    private void ShowCoinUseable(int coinUseable)
    {
        int i = 0;
        for (; i < coinUseable; i++)
        {
            // Assigns the name only when it differs.
            if (CoinUseableShowArry[i].spriteName != CoinShowName)
                CoinUseableShowArry[i].spriteName = CoinShowName;
        }
        // i continues from where the first loop stopped, so together the two loops cover each slot
        // once.
        for (; i < 5; i++)
        {
            if (CoinUseableShowArry[i].spriteName != CoinHideName)
                CoinUseableShowArry[i].spriteName = CoinHideName;
        }
    }
    
    /// <summary>
    /// Spawns a combo text label under the panel at local y -500 and scale 60, showing the given
    /// text. Its TweenPosition reports to this object, and the label is destroyed when that tween
    /// finishes.
    /// </summary>
    private void ShowComBoLabel(string combo)
    {
        _ComboObj = Instantiate(ComBoLabel) as GameObject;
        

        _ComboObj.transform.parent = this.gameObject.transform;
        _ComboObj.transform.localScale = new Vector3(60, 60, 1);
        _ComboObj.transform.localPosition = new Vector3(0.5f, -500, 0);
        

        _TweenPos = _ComboObj.GetComponent<TweenPosition>();
        _TweenPos.eventReceiver = this.gameObject;


        _ComBoLabel = _ComboObj.GetComponent<UILabel>();
        _ComBoLabel.text = combo;
        _TweenPos.callWhenFinished = "OnShowComBoFinished";

        
    }

    /// <summary>
    /// Shared finish callback for every tween set up here, whether position or alpha. It destroys
    /// the object the tween sits on, so each popup removes itself once its animation ends.
    /// </summary>
    private void OnShowComBoFinished(UITweener t)
    { 
        Destroy(t.gameObject);
    }

    /// <summary>
    /// Static dispatcher for all registered event types, with each branch acting on Instance. Event
    /// types not listed fall through with no effect.
    /// </summary>
    public static void OnEvent(UIEventType eventtype, UIEventParam param)
    {
        if (eventtype == UIEventType.CoinUseable)
        {
            // Reads the count from the game world rather than from param.
            Instance.ShowCoinUseable(BCGameWorld.Instance.RegisterCoinNum);
        }
        else if (eventtype == UIEventType.StopUpdateCoinTime)
        {
            Instance.CoinTimeRoot.SetActive(false);
        }
        else if (eventtype == UIEventType.ShowAddGoldEffect)
        {
            GameObject obj = Instantiate(Instance.GoldAddObj) as GameObject;
            obj.transform.parent = Instance.CoinSprite.gameObject.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            // The gold-add effect is parented to the coin sprite at its origin and removed after
            // one second.
            Destroy(obj, 1f);
        }
        else if (eventtype == UIEventType.ChangeCoinNum)
        {
            Instance.CoinLabel.text = BCGameWorld.Instance.PlayerCoin.ToString();
        }
        else if (eventtype == UIEventType.UpdateCoinTime)
        {
            Instance.CoinTimeRoot.gameObject.SetActive(true);
            // Shows the remaining seconds of a 60-second cycle: a CoinTime of 10 shows "49", and
            // 59 shows "0".
            Instance.CoinTimeLabel.text = (60 - 1 - BCGameWorld.Instance.CoinTime).ToString();
        }
        else if (eventtype == UIEventType.ShowBlackPanel)
        {
            Instance.BlackPanel.gameObject.SetActive(true);
            // Showing the black panel pauses play. Hiding it always sets CoinGame, whatever state
            // was active before.
            BCGameWorld.MyGameState = GameState.Pause;
        }
        else if (eventtype == UIEventType.HideBlackPanel)
        { 
            Instance.BlackPanel.gameObject.SetActive(false);
            BCGameWorld.MyGameState = GameState.CoinGame;
        }
        else if (eventtype == UIEventType.ShowRandomGiftUI)
        {   
            UIGiftParam p = param as UIGiftParam;
            GameObject obj = Instantiate(Instance.GiftUI) as GameObject;
            
            // The first UISprite and first UILabel found in the clone are taken as its icon and
            // text. The label is destroyed so that only the coin icon travels.
            UISprite iconSprite = obj.GetComponentInChildren<UISprite>();
            UILabel labObj = obj.GetComponentInChildren<UILabel>();
            Destroy(labObj.gameObject);
            iconSprite.spriteName = Instance._ShareWord.GetICONName((int)BCGameObjMapping.Coin);

            obj.transform.parent = Instance.gameObject.transform;
            obj.transform.localScale = new Vector3(2f, 2, 2);

            // ShowTaskUI flies this clone toward the coin counter and destroys it on arrival.
            Instance.StartCoroutine (Instance.ShowTaskUI(obj.transform));

        }
        else if (eventtype == UIEventType.ShowGiftUI)
        {
            UIGiftParam p = param as UIGiftParam;
            GameObject obj = Instantiate(Instance.GiftUI) as GameObject;
             UISprite iconSprite = obj.GetComponentInChildren<UISprite>();
            // param is read as a UIGiftParam carrying the gift ID and a world position.
            iconSprite.spriteName = Instance._ShareWord.GetICONName(p.ID);
            obj.transform.parent = Instance.gameObject.transform;
            obj.transform.localScale = new Vector3(2f, 2, 2);
            // World x is clamped to ±8.6 and scaled to ±216 local units: an x of 4.3 gives 108,
            // and an x of 10 gives 216.
            float x = p.Pos.x;
            if (x > 8.6)
            {
                obj.transform.localPosition = new Vector3(216f, -400, -10);
            }
            else if (x < -8.6)
            {
                obj.transform.localPosition = new Vector3(-216f, -400, -10);
            }
            else
            {
                obj.transform.localPosition = new Vector3(216f * (x / 8.6f), -400, -10);
            }

            // Stays opaque for 0.7 s, fades over 0.5 s, then OnShowComBoFinished destroys it.
            TweenAlpha tweenAlpha = obj.AddComponent<TweenAlpha>();
            tweenAlpha.delay = 0.7f;
            tweenAlpha.duration = 0.5f;
            tweenAlpha.from = 1;
            tweenAlpha.to = 0;
            tweenAlpha.eventReceiver = Instance.gameObject;
            tweenAlpha.callWhenFinished = "OnShowComBoFinished";

        }
        else if (eventtype == UIEventType.ShowLevelUPAllScreenEffect)
        {
            // Shows the level-up screen effect, starts its ShowFX coroutine by name, and activates
            // the level-up panel.
            LevelUpAllScreenEffectPanelScript.Show();

            LevelUpAllScreenEffectPanelScript.Instance.StartCoroutine("ShowFX");

            NGUITools.SetActive(Instance.LevelUPPanel, true);
        }
        else if (eventtype == UIEventType.ShowX2Label ||
                eventtype == UIEventType.ShowDropTwoCoin ||
                eventtype == UIEventType.ShowGotLostCoin ||
                eventtype == UIEventType.ShowGotLostCollection ||
                eventtype == UIEventType.ShowOtherSpider)
        {
            // These five events share a single placement and fade path in ShowEffect.
            Instance.ShowEffect(eventtype, param);
        }
        else if (eventtype == UIEventType.ShowComBo)
        {
            // param.Num picks the combo level, and the game world's ShowComboLastX sets its
            // horizontal position.
            Instance.ShowComboEffect(param.Num, Instance._ShareWord.ShowComboLastX);
        }
        else if (eventtype == UIEventType.ShowLeftFail)
        {
            // Type 6 is the fail popup, and the sign of x picks the side: -1 for left, 1 for
            // right.
            Instance.ShowComboEffect(6, -1);
        }
        else if (eventtype == UIEventType.ShowRightFail)
        {
            Instance.ShowComboEffect(6, 1);
        }
        else if (eventtype == UIEventType.EnterBearGame)
        {
            // Coin-slot indicators and scene buttons are hidden in the bear game; EnterCoinGame
            // restores them.
            foreach (UISprite s in Instance.CoinUseableShowArry)
            {
                NGUITools.SetActive(s.gameObject ,false);
            }
            Instance.SceneButtonRoot.SetActive(false);
        }
        else if (eventtype == UIEventType.EnterCoinGame)
        {
            foreach (UISprite s in Instance.CoinUseableShowArry)
            {
                NGUITools.SetActive(s.gameObject, true);
            }
            Instance.SceneButtonRoot.SetActive(true);
        }
            //UpdateJewel
        else if (eventtype == UIEventType.UpdateJewel)
        {
                Instance.JewelLabel.text = Instance._ShareWord.GetDataPlayer.Jewel.ToString();
        }
        else if (eventtype == UIEventType.ShowWait)
        {
            // The flag makes each event play the tween only when the shown state actually changes.
            if (Instance._ShowWait == false)
            {
                Instance.WaitForPanelTween.Play(true);
                Instance._ShowWait = true;
            }
        }
        else if (eventtype == UIEventType.StopWait)
        {
            if (Instance._ShowWait == true)
            {
                Instance.WaitForPanelTween.Play(true); Instance._ShowWait = false;
            }
        }
        else if (eventtype == UIEventType.ShowFristCollect)
        {
            // First-collection notice: placed at y -150, it fades after 1.5 s over 1 s and is then
            // destroyed.
            GameObject c = Instantiate(Instance.CollectionPre) as GameObject;
            CollectionFrist cf = c.GetComponent<CollectionFrist>();
            cf.Show(param.Num);
            c.transform.parent = Instance.gameObject.transform;
            c.transform.localScale = Vector3.one;
            c.transform.localRotation = Quaternion.identity;
            c.transform.localPosition = new Vector3(0, -150f, 0);
            TweenAlpha tweenAlpha = c.AddComponent<TweenAlpha>();
            tweenAlpha.delay = 1.5f;
            tweenAlpha.duration = 1f;
            tweenAlpha.from = 1;
            tweenAlpha.to = 0;
            tweenAlpha.eventReceiver = Instance.gameObject;
            tweenAlpha.callWhenFinished = "OnShowComBoFinished";

        }
        else if (eventtype == UIEventType.ShowAchievement)
        {
            // Achievement popup, filled from EventInfo, Num and EventInfo2 and placed at y 150,
            // with the same fade as the first-collection notice.
            GameObject c = Instantiate(Instance.AchievementPre) as GameObject;
            AchievementComplete achievement = c.GetComponent<AchievementComplete>();
             achievement.Show(param.EventInfo,param.Num,param.EventInfo2);
            c.transform.parent = Instance.gameObject.transform;
            c.transform.localScale = new Vector3(1, 1, 1);
            c.transform.localPosition = new Vector3(0, 150, 0);
            TweenAlpha tweenAlpha = c.AddComponent<TweenAlpha>();
            tweenAlpha.delay = 1.5f;
            tweenAlpha.duration = 1f;
            tweenAlpha.from = 1;
            tweenAlpha.to = 0;
            tweenAlpha.eventReceiver = Instance.gameObject;
            tweenAlpha.callWhenFinished = "OnShowComBoFinished";
        }
        else if (eventtype == UIEventType.ShowBigSkill)
        {
            // Big-skill popup at y -750 stays fully visible for 3 s, then fades over 0.5 s.
            GameObject bigSkillObj = Instantiate(Instance.BigSkill) as GameObject;
            bigSkillObj.transform.parent = Instance.gameObject.transform;
            bigSkillObj.transform.localScale = new Vector3(1, 1, 1);
            bigSkillObj.transform.localPosition = new Vector3(0, -750f, 0);
            TweenAlpha tweenAlpha = bigSkillObj.AddComponent<TweenAlpha>();
            tweenAlpha.delay = 3f;
            tweenAlpha.duration = 0.5f;
            tweenAlpha.from = 1;
            tweenAlpha.to = 0;
            tweenAlpha.eventReceiver = Instance.gameObject;
            tweenAlpha.callWhenFinished = "OnShowComBoFinished";
        }
        
    }


    /// <summary>
    /// Clones the prefab that matches the event type and positions it from the world x in param. t
    /// must be one of the five effect types and p must be a UIGiftParam.
    /// </summary>
    public void ShowEffect(UIEventType t,UIEventParam  p)
    {
        UIGiftParam param = p as UIGiftParam;
        GameObject obj = null;
        if (t == UIEventType.ShowX2Label)
        {
            obj = Instantiate(LabObj) as GameObject;
        }
        else if (t == UIEventType.ShowDropTwoCoin)
        {
            obj = Instantiate(DoubleCoinObj) as GameObject;
        }
        else if (t == UIEventType.ShowGotLostCoin)
        {
            obj = Instantiate(GotLostCoinObj) as GameObject;
        }
        else if (t == UIEventType.ShowGotLostCollection)
        {
            obj = Instantiate(GotLostCollectionObj) as GameObject;
        }
        else if (t == UIEventType.ShowOtherSpider)
        {
            obj = Instantiate(SpiderObj) as GameObject;
        }
        obj.transform.parent = Instance.gameObject.transform;
        obj.transform.localScale = new Vector3(1, 1, 1);

        // Same clamping as the gift icon, but to ±250: an x of -4.3 gives -125.
        float x = param.Pos.x;

        if (x > 8.6)
        {
            obj.transform.localPosition = new Vector3(250f, -400, -10);
        }
        else if (x < -8.6)
        {
            obj.transform.localPosition = new Vector3(-250f, -400, -10);
        }
        else
        {
            obj.transform.localPosition = new Vector3(250f * (x / 8.6f), -400, -10);
        }

        // Holds for 0.1 s before a 0.5 s fade, then the object is destroyed.
        TweenAlpha tweenAlpha = obj.AddComponent<TweenAlpha>();
        tweenAlpha.delay = 0.1f;
        tweenAlpha.duration = 0.5f;
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.eventReceiver = Instance.gameObject;
        tweenAlpha.callWhenFinished = "OnShowComBoFinished";
    }

    /// <summary>
    /// Levels 1 to 5 stack that many labels, each started 0.2 s after the previous one and rising
    /// higher. Only the last label holds for 0.7 s before fading; earlier ones fade sooner. Level
    /// 3, for example, spawns labels at 0, 0.2 and 0.4 s that rise to y -300, -300 and -250. Level
    /// 6 spawns the fail popup, and any other value does nothing.
    /// </summary>
    public void ShowComboEffect(int type, float x)
    {
        switch (type)
        {
            case 1:
                StartCoroutine(StartComboEffect(1,x, -500, -350, 0.2f, 0f, 0.7f));
                break;
            case 2:
                StartCoroutine(StartComboEffect(1,x, -500, -350, 0.2f, 0f, 0.4f));
                StartCoroutine(StartComboEffect(2, x, -350, -300, 0.2f, 0.2f, 0.7f));
                break;
            case 3:
                StartCoroutine(StartComboEffect(1, x, -500, -300, 0.2f, 0f, 0.4f));
                StartCoroutine(StartComboEffect(2, x, -350, -300, 0.2f, 0.2f, 0.2f));
                StartCoroutine(StartComboEffect(3, x, -300, -250, 0.2f, 0.4f, 0.7f));
                break;
            case 4:
                StartCoroutine(StartComboEffect(1, x, -500, -300, 0.2f, 0f, 0.4f));
                StartCoroutine(StartComboEffect(2, x, -350, -300, 0.2f, 0.2f, 0.2f));
                StartCoroutine(StartComboEffect(3, x, -300, -250, 0.2f, 0.4f, 0.2f));
                StartCoroutine(StartComboEffect(4, x, -250, -200, 0.2f, 0.6f, 0.7f));
                break;
            case 5:
                StartCoroutine(StartComboEffect(1, x, -500, -300, 0.2f, 0f, 0.4f));
                StartCoroutine(StartComboEffect(2, x, -350, -300, 0.2f, 0.2f, 0.2f));
                StartCoroutine(StartComboEffect(3, x, -300, -250, 0.2f, 0.4f, 0.2f));
                StartCoroutine(StartComboEffect(4, x, -250, -200, 0.2f, 0.6f, 0.2f));
                StartCoroutine(StartComboEffect(5, x, -200, -100, 0.2f, 0.8f, 0.7f));
                break;
            case 6:
                // The fail popup uses the sixth prefab at 0.01 scale. An x above zero puts it at
                // 270; zero or below puts it at -270.
                GameObject failObj = Instantiate(ComBoPre[5]) as GameObject;
                failObj.transform.parent = this.transform;
                failObj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                if (x > 0)
                {
                    failObj.transform.localPosition = new Vector3(270f, 0f, -10);
                }
                else
                {
                    failObj.transform.localPosition = new Vector3(-270f, 0f, -10);
                }
                TweenAlpha tweenAlpha = failObj.AddComponent<TweenAlpha>();
                tweenAlpha.delay = 0.7f;
                tweenAlpha.duration = 0.5f;
                tweenAlpha.from = 1;
                tweenAlpha.to = 0;
                tweenAlpha.eventReceiver = this.gameObject;
                tweenAlpha.callWhenFinished = "OnShowComBoFinished";
                break;
        }
    }

    /// <summary>
    /// Waits delay seconds, then builds one label for a level from 1 to 5 from ComBoPre[type-1] and
    /// plays that level's sound. It slides the label from yfrom to yTo over time seconds and starts
    /// fading it after fadeDelay.
    /// </summary>
    private IEnumerator StartComboEffect(int type, float x, float yfrom, float yTo, float time, float delay, float fadeDelay)
    {
        yield return new WaitForSeconds(delay);
        GameObject comboobj = null;
        TweenAlpha tween = null;
        TweenPosition tweenPos = null;
        Vector3 v = Vector3.zero;
        Vector3 vTo = Vector3.zero;
        // Each level has its own horizontal limit (247, 211, 200, 187, 166), applied with the same
        // ±8.6 clamp: level 2 at an x of 4.3 starts at 105.5.
        switch (type)
        {
            case 1:
                comboobj = Instantiate(ComBoPre[0]) as GameObject;
                if (x > 8.6)
                {
                    v = new Vector3( 247f, yfrom, -10f);
                }
                else if (x < -8.6)
                {
                    v = new Vector3(-247f, yfrom, -10f);
                }
                else
                {
                    v = new Vector3(247f * (x  / 8.6f) , yfrom, -10f);
                }
                BCSoundPlayer.Play(MusicEnum.Nice);
                break;
            case 2:
                comboobj = Instantiate(ComBoPre[1]) as GameObject;
                if (x > 8.6)
                {
                    v = new Vector3(211f, yfrom, -10);
                }
                else if (x < -8.6)
                {
                    v = new Vector3(-211f, yfrom, -10);
                }
                else 
                {
                    v = new Vector3(211f * (x / 8.6f), yfrom, -10);
                }
                BCSoundPlayer.Play(MusicEnum.Good);
                break;
            case 3:
                comboobj = Instantiate(ComBoPre[2]) as GameObject;
                if (x > 8.6)
                {
                    v = new Vector3(200f, yfrom, -10);
                }
                else if (x < -8.6)
                {
                    v = new Vector3(-200f, yfrom, -10);
                }
                else
                {
                    v = new Vector3(200f * (x / 8.6f), yfrom, -10);
                }
                BCSoundPlayer.Play(MusicEnum.Cool);
  
                break;
            case 4:
                comboobj = Instantiate(ComBoPre[3]) as GameObject;
                if (x > 8.6)
                {
                    v = new Vector3(187f, yfrom, -10);
                }
                else if (x < -8.6)
                {
                    v = new Vector3(-187f, yfrom, -10);
                }
                else
                {
                    v = new Vector3(187f * (x / 8.6f), yfrom, -10);
                }
                BCSoundPlayer.Play(MusicEnum.Great);
                break;
            case 5:
                comboobj = Instantiate(ComBoPre[4]) as GameObject;
                if (x > 8.6)
                {
                    v = new Vector3(166f, yfrom, -10);
                }
                else if (x < -8.6)
                {
                    v = new Vector3(-166f, yfrom, -10);
                }
                else
                {
                    v = new Vector3(166f * (x / 8.6f), yfrom, -10);
                }
                BCSoundPlayer.Play(MusicEnum.Perfect);
                break;
        }

        comboobj.transform.parent = this.transform;
        comboobj.transform.localScale = new Vector3(1, 1, 1);
        tweenPos = comboobj.AddComponent<TweenPosition>();
        // Placed at the start point, which is also the tween's from value. Only y changes on the
        // way to yTo.
        comboobj.transform.localPosition = v;

        tweenPos.from = v;
        tweenPos.to = new Vector3 (v.x, yTo, v.z);
        tweenPos.duration = time;

        // The fade runs alongside the slide, and its finish destroys the label.
        tween = comboobj.AddComponent<TweenAlpha>();
        tween.delay = fadeDelay;
        tween.duration = 0.5f;
        tween.from = 1;
        tween.to = 0;
        tween.eventReceiver = this.gameObject;
        tween.callWhenFinished = "OnShowComBoFinished";
        _Combo = comboobj;
    }

    /// <summary>
    /// Moves t from (CoinEffectX, CoinEffectY) toward (CoinSpriteX, CoinSpriteY) at constant speed
    /// for UITime seconds, one step per frame, then destroys it. For example, a distance of 200
    /// over 0.5 s moves 400 units per second, about 6.7 units per frame at 60 fps.
    /// </summary>
    private IEnumerator ShowTaskUI(Transform t)
    {
        float distanceX = CoinSpriteX - CoinEffectX;
        float distanceY = CoinSpriteY - CoinEffectY;

        float UISpeedX = distanceX / UITime;
        float UISpeedY = distanceY / UITime;

        float uitime = 0;

        t.localPosition = new Vector3( CoinEffectX  , CoinEffectY , -10);

        // The loop ends once accumulated frame time passes UITime, so the final position depends
        // on frame timing rather than snapping exactly to the target.
        while (uitime <= UITime)
        {
            t.localPosition = new Vector3(t.localPosition.x + UISpeedX * Time.deltaTime , t.localPosition.y + UISpeedY * Time.deltaTime , -10);
                
            uitime += Time.deltaTime;
            
            yield return null;
        }

        // Destroys the whole clone, not just the transform.
        Destroy(t.gameObject);
    }
}
