//界面事件类型, 由UIManager.UIEventNotify分发给注册的处理函数
public enum UIEventType
{
    //金币, 钻石
    ChangeCoinNum,
    /// <summary>
    /// No member has a set value, so each takes its position: ChangeCoinNum is 0, CoinUseable 1 and
    /// StopWait 49, and adding a member in the middle renumbers every later one.
    /// </summary>
    CoinUseable,
    UpdateCoinTime,
    StopUpdateCoinTime,
    UpdateJewel,
    ShowAddGoldEffect,
    ShowDropTwoCoin,
    ShowX2Label,
    ShowComBo,
    ShowLeftFail,
    ShowRightFail,
    ShowGotLostCoin,
    ShowGotLostCollection,

    //暂停遮罩
    ShowBlackPanel,
    HideBlackPanel,

    //欢迎界面
    ShowNoCoinWelcomePanel,
    ShowCoinWelcomePanel,

    //游戏模式
    EnterBearGame,
    EnterCoinGame,

    //礼物, 升级, 技能
    ShowGiftUI,
    ShowRandomGiftUI,
    ShowGiftPanel,
    ShowLevelUPAllScreenEffect,
    ShowBigSkill,
    ShowOtherSpider,
    PlayTurnGame,
    PlayGuessGame,
    SeaShake,

    //背包和收集品
    UpdatePlayerBag,
    AddItemNum,
    ShowFristCollect,
    SellCollection,
    SellCollectionFinish,

    //成就
    ShowAchievement,
    UpdateAchievementPross,
    UpdateAchievementLevel,
    AchievementReward,
    AchievementComplete,

    //随机任务
    RandomTaskStart,
    RandomTaskSweat,
    RandomTaskComplete,
    RandomTaskFail,
    UpdateTaskRemainsTime,
    HideTaskUI,

    //商店和消息
    ShowJewelNotEnough,
    ShowGotItem,
    ShowOffLine,
    ShowBuyJewelSuccess,
    ShowWait,
    /// <summary>
    /// StopWait is the last member, so a member added after it takes 50 and leaves all earlier
    /// numbers as they are.
    /// </summary>
    StopWait
}
