//游戏状态
public enum GameState
{
    GameLoading,    //载入完毕, 等待第一帧初始化界面
    CoinGame,       //推金币
    BearGame,       //熊小游戏
    Pause           //暂停
}
