/*
 * Tracks a table object until it either enters the basket trigger or falls below it. Entering a
 * drop_trigger queues the object once in the game world's DropQueue. Otherwise, each frame during
 * the coin game, Update compares its height with a lost height taken from the basket trigger's
 * box. Fall then handles a lost object by kind: gifts are destroyed, coins and items are hidden
 * and counted with a miss notice for their side, and collections are destroyed. Items and
 * collections may reappear at a reward drop point.
 */
using UnityEngine;

//游戏物体（金币、道具、收集品、礼物、熊）的属性，以及进篮子和掉落的判断
public class BCGameObj : MonoBehaviour
{
    public int ID;
    public int Type;
    public int Value;
    public int Exp;
    public int State;

    //篮子底部以下再低这么多，还没进篮子就算掉落
    private const float LostDepth = 1f;

    //当前场景的篮子，和找到它时的游戏世界
    private static drop_trigger _Basket;
    /// <summary>
    /// Kept per world, so a new BCGameWorld instance forces a fresh lookup of the basket trigger.
    /// </summary>
    private static BCGameWorld _BasketWorld;

    //已进篮子（只排队一次）
    private bool _InBasket;
    //已算掉落
    private bool _Lost;

    //从对象池取出时重置
    void OnEnable()
    {
        _InBasket = false;
        _Lost = false;
    }

    //进了篮子：排进中奖队列，由BCGameWorld.ProcessDropObj处理
    void OnTriggerEnter(Collider other)
    {
        if (_InBasket || _Lost || other.GetComponent<drop_trigger>() == null)
        {
            return;
        }
        if (BCGameWorld.Instance == null || BCGameWorld.Instance.DropQueue == null)
        {
            return;
        }
        _InBasket = true;
        BCGameWorld.Instance.DropQueue.Enqueue(gameObject);
    }

    //掉落高度：篮子触发区的底部以下
    private static float GetLostY()
    {
        Transform basketRoot = BCGameWorld.Instance.GameBasket;
        if (_Basket == null || _BasketWorld != BCGameWorld.Instance)
        {
            _Basket = basketRoot.GetComponentInChildren<drop_trigger>();
            _BasketWorld = BCGameWorld.Instance;
        }
        if (_Basket == null)
        {
            return basketRoot.position.y - LostDepth;
        }
        Transform t = _Basket.transform;
        BoxCollider box = _Basket.GetComponent<BoxCollider>();
        if (box == null)
        {
            return t.position.y - LostDepth;
        }
        // The box's bottom in world space, minus LostDepth: a center at y -4, height 2 and scale 1
        // give -4 - 1 - 1 = -6.
        return t.TransformPoint(box.center).y - Mathf.Abs(box.size.y * t.lossyScale.y) * 0.5f - LostDepth;
    }

    void Update()
    {
        if (_InBasket || _Lost || BCGameWorld.Instance == null || BCGameWorld.MyGameState != GameState.CoinGame)
        {
            return;
        }
        if (transform.position.y < GetLostY())
        {
            _Lost = true;
            Fall();
        }
    }

    //没进篮子掉下桌子
    private void Fall()
    {
        BCGameWorld world = BCGameWorld.Instance;
        //对象池可能把自己再取出来，先记下掉落的位置和ID
        Vector3 pos = transform.position;
        int id = ID;
        // Gifts are destroyed whatever their Type, before the switch.
        if (this is BCGift || tag == "Gift")
        {
            Destroy(gameObject);
            return;
        }
        switch ((BCGameObjectType)Type)
        {
            case BCGameObjectType.Coin:
            case BCGameObjectType.Item:
                world.HideObj(gameObject);
                world.FallDropCoinNum++;
                //在篮子的哪一边掉的，就在哪一边提示失误
                UIManager.UIEventNotify(pos.x < world.GameBasket.position.x ? UIEventType.ShowLeftFail : UIEventType.ShowRightFail, null);
                //道具有机会重新掉下来
                if ((BCGameObjectType)Type == BCGameObjectType.Item && Random.Range(0, 100) < world.SpecialCoinFallForNewOne)
                {
                    // Reached when the roll of 0 to 99 is below the percent setting, so a setting
                    // of 30 gives a 30% chance.
                    world.AddCoin(id, GetDropAgainPos(), Vector3.zero);
                    UIManager.UIEventNotify(UIEventType.ShowGotLostCoin, new UIGiftParam(id, pos));
                }
                break;
            case BCGameObjectType.Collection:
                world.DestroyObj(gameObject);
                //收集品有机会重新掉下来
                if (Random.Range(0, 100) < world.CollectionFallForNewOne)
                {
                    BCGameWorld.ShareBCObjManger.BCGameObjFactory(id, GetDropAgainPos(), Vector3.forward, Vector3.zero);
                    UIManager.UIEventNotify(UIEventType.ShowGotLostCollection, new UIGiftParam(id, pos));
                }
                break;
        }
    }

    //重新掉落的位置：奖励投放点之一
    private Vector3 GetDropAgainPos()
    {
        Vector3[] posArray = BCGameWorld.Instance.RewardCoinPosArray;
        // Random.Range with int bounds excludes the maximum, so any of the array's points can be
        // picked.
        return posArray[Random.Range(0, posArray.Length)];
    }
}
