//桌面上的金币和收集品, 坐标和角度为"(x, y, z)"
public class DataCoin
{
    //金币和道具
    public string[] CoinPos = new string[0];
    public string[] CoinRo = new string[0];
    public int[] CoType = new int[0];

    //收集品
    public string[] CollectionPosition = new string[0];
    public int[] CollectionType = new int[0];

    //第一次进游戏, 要放初始的特殊金币和收集品
    public bool IsFirstLoad = true;
}
