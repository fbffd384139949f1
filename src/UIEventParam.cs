//界面事件参数
public class UIEventParam
{
    public int Num;             //数字参数
    public string EventInfo;    //文字参数
    public string EventInfo2;   //第二个文字参数

    /// <summary>
    /// Each constructor sets only its own arguments. The other fields keep 0 or null, so handlers
    /// read only what the event supplies.
    /// </summary>
    public UIEventParam(int num)
    {
        Num = num;
    }

    public UIEventParam(string eventInfo)
    {
        EventInfo = eventInfo;
    }

    public UIEventParam(string eventInfo, int num)
    {
        EventInfo = eventInfo;
        Num = num;
    }
}
