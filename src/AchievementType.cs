//成就类型, 从1开始, 成就数组下标为(int)type - 1
public enum AchievementType
{
    /// <summary>
    /// Coin is 1, so its achievement array index is 0.
    /// </summary>
    Coin = 1,
    CoinMiddle = 2,
    CoinHight = 3,
    ItemCoin = 4,
    Collecton = 5,
    Combo = 6,
    CollectionLis = 7
}
