//任务物体的状态(BCGameObj.State), 0为普通物体
public enum ObjState
{
    SpawnPointDouShu = 1,
    SpawnPointArrow = 2
}
