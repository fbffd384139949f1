/*
 * An event parameter holding an item ID, also copied into Num, and a world position.
 */
using UnityEngine;

//礼物和掉落提示的界面事件参数: 物品ID和物体的世界坐标
public class UIGiftParam : UIEventParam
{
    public int ID;
    public Vector3 Pos;

    public UIGiftParam(int id, Vector3 pos) : base(id)
    {
        ID = id;
        Pos = pos;
    }
}
