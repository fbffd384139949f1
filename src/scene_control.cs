/*
 * Forwards legacy scene-control calls to BCGameWorld.Instance and exposes the current scene type
 * and level. Awake publishes the singleton. Each action is a one-line delegation; MoreCoin maps to
 * Fruit, and CoinShaking maps to the ThingFallDown special coin action.
 */
using UnityEngine;

//旧版GameController的场景控制，动作都交给BCGameWorld
public class scene_control : MonoBehaviour
{
    public static scene_control Instance;

    public bool isEarlierDevice;

    //当前场景类型
    public static SceneType CurrSceneType { get { return (SceneType)BCGameWorld.Instance.GetDataPlayer.SceneID; } }

    //当前关卡：场景根节点下最新的关卡
    public GameLevel CurrGameLevel
    {
        get
        {
            GameLevel[] levels = BCGameWorld.Instance.GameMainScene.GetComponentsInChildren<GameLevel>();
            // Only active levels under GameMainScene are searched. The last one found is taken as
            // current, and the result is null when there is none.
            return levels.Length > 0 ? levels[levels.Length - 1] : null;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    public void MoreCoin() { BCGameWorld.Instance.Fruit(); }
    public void TreeUp() { BCGameWorld.Instance.TreeUp(); }
    public void LongTongue() { BCGameWorld.Instance.LongTongue(); }
    public void SeepTongue() { BCGameWorld.Instance.SpeedTongue(); }
    public void CoinShaking() { BCGameWorld.Instance.SpecialCoinAction((int)BCGameObjMapping.ThingFallDown); }
    public void Four() { BCGameWorld.Instance.Four(); }
    public void SpiderStart() { BCGameWorld.Instance.SpiderStart(); }
    public void ChangeSceneForItem(SceneType type) { BCGameWorld.Instance.ChangeScene((int)type, true); }
}
