//声音, 值即BCSoundPlayer.GameAudio中的下标
public enum MusicEnum
{
    //按钮
    ButtonClick = 0,
    Cancel = 1,

    //连击
    Nice = 2,
    Good = 3,
    Cool = 4,
    Great = 5,
    Perfect = 6,

    //各场景的技能碗升起
    TreeUp = 7,
    Tombstone = 8,
    Pillar = 9,
    Rock = 10,
    Brick = 11,

    //随机任务
    Task = 12,
    Task_reward = 13,

    //背景音乐(BCSoundPlayer.MainSoure播放GameAudio[14]), 也是回到雨林时的音乐
    Rainforest = 14,

    //切换场景
    Pyramid = 15,
    /// <summary>
    /// Scene-switch sounds take 15 to 19, right after the Rainforest track at 14.
    /// </summary>
    Seabed = 16,
    Volcano = 17,
    Catacombs = 18,
    RedLotus = 19,

    //场景飞行物
    Parrot = 20,
    Hammer = 21,
    Seagull = 22,
    Balloon = 23,
    Jellyfish = 24,
    Drum = 25,
    Bat = 26,

    //道具
    BigCoin = 27,
    Lightning = 28,
    Hurricane = 29,
    Paw = 30,
    Spider = 31,
    /// <summary>
    /// Members run from 0 to 32 with no gaps, so GameAudio must hold at least 33 clips for every
    /// member to be a valid index.
    /// </summary>
    Roulette_stop = 32
}
