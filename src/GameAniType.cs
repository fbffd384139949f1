//场景动画, 名字即场景Animation中的动画状态名
public enum GameAniType
{
    BeiShang,           //悲伤
    DaDun,              //打盹
    HaoQi,              //好奇
    HenNuLi,            //很努力
    KaiXin,             //开心
    KuaiSuZhaYanJing,   //快速眨眼睛
    PaiJinBi,           //拍金币
    TiaoXi,             //调戏
    TuiJinBi,           //推金币
    XiangShangPiao,     //向上飘
    ZuoYouPiao          //左右飘
}
