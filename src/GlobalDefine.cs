/// <summary>
/// Shared integer constants. Item IDs fall in bands: 1001–1006 value coins, 2001–2023 special coins
/// and effects, and 3001–3010 collections, with CollectionID and Rookery both 3001. Further groups
/// hold gift-drop states, LEVEL thresholds, background indices 0–7 and currency types. The last
/// group is the ±12 x-range that BCPlayerController checks before creating a flying gift.
/// </summary>
public class GlobalDefine
{
	//物品id
	public const int CommonCoin=1001;
	public const int Value2Coin=1002;
	public const int Value3Coin=1003;
	public const int Value5Coin=1004;
	/// <summary>
	/// BCObjManager compares IDs numerically against this and Value5Coin, both to pick coin scale
	/// and to choose which live coins ChangeCoin may replace, so renumbering shifts which coins
	/// fall on each side.
	/// </summary>
	public const int Value10Coin=1005;
	public const int Value100Coin=1006;
	public const int Exp15Coin=2001;
	public const int Exp30Coin=2002;
	public const int Exp50Coin=2003;
	public const int PyramidCoin=2004;
	public const int SouthPoleCoin=2005;
	public const int CityCoin=2006;
	public const int SeaCoin=2007;
	public const int VolcanoCoin=2008;
	public const int TombCoin=2009;
	public const int RedCoin=2010;
	public const int SpiderCoin=2011;
	public const int TreeCoin=2012;
	public const int SpeedCoin=2013;
	public const int TongueCoin=2014;
	public const int ApplaudCoin=2015;
	public const int AngerCoin=2016;
	public const int TornadoCoin=2017;
	public const int LightningCoin=2018;
	public const int ColourCoin=2019;
	public const int TurnCoin=2020;
	public const int Earthquake=2021;
	public const int FruitBasket=2022;
	public const int SuperLongTongueCoin=2023;
	public const int CollectionID=3001;
	public const int Rookery=3001;
	public const int Dice=3002;
	public const int SeaStar=3003;
	public const int Flammule=3004;
	public const int Coffin=3005;
	public const int Mask=3006;
	public const int Eye=3007;
	public const int Flower=3010;
	public const int BlackPotato=3009;
	public const int RedPotato=3008;

	//礼物掉落基准
	public const int NOSTATE=0;
	public const int BIGDROP=1;
	public const int SPIDER=2;
	public const int BIGCOIN=3;
	public const int TASK=4;
	public const int TASKANDSPIDER=6;
	public const int BASKETIN=7;
	public const int LEVEL1=5;
	public const int LEVEL2=15;
	public const int LEVEL3=35;
	public const int LEVEL4=75;
	public const int LEVEL5=135;

	//定义背景索引
	public const int Rainforest=0;
	public const int Pyramid=1;
	public const int SouthPole=2;
	public const int City=3;
	public const int SeaFloor=4;
	public const int Volcano=5;
	public const int Tomb=6;
	public const int RedLotus=7;
	
	//定义货币type
	public const int RMB=1;
	public const int JEWEL=2;

	//定义运动物体的边界
	public const int VecXRight = 12;
	public const int VecXLeft=-12;
}
