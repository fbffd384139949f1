//蜘蛛状态
public enum SpiderState
{
    SpiderWait,             //等待点击
    SpiderPlayAnimation,    //出现后播放休闲动画
    SpiderDown,             //下降抓物体
    SpiderUp                //抓到后上升
}
