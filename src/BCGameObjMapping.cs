//物品ID, 与BCObj配置的ID一致
public enum BCGameObjMapping
{
    //金币
    Coin = 1001,

    //场景道具
    Snake = 2004,           //金字塔
    Parrot = 2005,
    Eyes = 2006,
    Totem = 2007,
    Tentacles = 2008,       //火山
    Ghost = 2009,           //古墓
    Petals = 2010,          //红莲

    //技能道具
    Penguin = 2011,         //蜘蛛
    Tree = 2012,            //技能碗
    LightningSpeed = 2013,  //舌头加速
    Strech = 2014,          //长舌
    ThingFallDown = 2015,   //晃动地面
    Fury = 2016,            //两侧金币
    Tornado = 2017,         //龙卷风
    Lightning = 2018,       //闪电
    ColourEgg = 2019,       //彩蛋
    Turn = 2020,            //转盘
    BigCoin = 2021,         //大金币
    FruitBasket = 2022,     //水果篮
    SuperTongue = 2023,     //超长舌

    //收集品, Peanut起依次对应DataPlayer.CollectionNum的下标
    Peanut = 3001,
    Banana = 3002,
    Clover = 3003,
    Temple = 3004,
    CrystalSkull = 3005,
    Belt = 3006,
    Tower = 3007,
    Gemstone = 3008,
    Trinket = 3009
}
