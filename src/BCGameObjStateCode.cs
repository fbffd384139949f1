//物体被蜘蛛, 磁铁, 风暴作用时的状态(BCGameObj.State), 不与0和ObjState重复
public enum BCGameObjStateCode
{
    在磁铁范围内 = 10,
    磁铁吸盘中_被吸出结束 = 11,
    被吸盘住 = 12,
    被风暴打中 = 13
}
