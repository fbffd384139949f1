//物品类型, 值即BCObj配置的Type
public enum BCGameObjectType
{
    /// <summary>
    /// Only Coin, Item and Collection objects are written by DataCoinController.RecordTable.
    /// </summary>
    Coin = 0,
    Item = 1,
    Collection = 2,
    Jewel = 3,
    Bear = 4,
    BankNote = 5,
    Fruit = 6
}
