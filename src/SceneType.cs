//场景类型, 值即场景ID(GlobalDefine的背景索引, SceneRes的SceneID)
public enum SceneType
{
    RainForest = 0,
    Pyramid = 1,
    SouthPole = 2,
    City = 3,
    SeaFloor = 4,
    Volcano = 5,
    Tomb = 6,
    RedLotus = 7,

    //2, 3, 4号场景的旧名字
    Jungle = SouthPole,
    /// <summary>
    /// The aliases share values, so converting 3 back to a name may give City or Temple.
    /// </summary>
    Temple = City,
    Seabed = SeaFloor
}
