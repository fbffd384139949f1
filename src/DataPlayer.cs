using System;

//玩家数据, 初值即新玩家的数据
public class DataPlayer
{
    //成就种类数
    private static readonly int _AchievementNum = Enum.GetValues(typeof(AchievementType)).Length;

    public int Level = 1;
    public int Exp = 0;
    public int Coin = 35;           //金币
    public int CoinUsed = 5;        //可投的注册币
    public int Jewel = 0;           //钻石

    public int SceneID = 0;         //当前场景
    public float SceneTime = 0f;    //在当前场景的时间

    //各收集品的数量, 下标为ID - 3001, -1为从未得到过
    public int[] CollectionNum = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
    //背包中的道具: 蜘蛛, 长舌, 晃动, 大金币, 金字塔, 火山, 古墓, 红莲
    public int[] PlayerBag = new int[8];

    public bool IsFirstLogin = true;
    public DateTime MyData = DateTime.UtcNow;   //最后保存的时间(UTC)

    public bool Music = true;
    public bool Sound = true;

    //成就, 下标为(int)AchievementType - 1
    public bool[] AchievementComplete = new bool[_AchievementNum];          //整条成就已完成
    public int[] CurrentAchievementID = new int[_AchievementNum];           //当前的成就ID
    public int[] AchievementPross = new int[_AchievementNum];               //当前成就的进度
    public bool[] GetCurrentAchievementReward = new bool[_AchievementNum];  //当前成就达成, 可以领奖
}
