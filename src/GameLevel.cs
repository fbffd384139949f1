using UnityEngine;

//关卡：场景主体上的脚本，管场景动画和场景事件
public class GameLevel : MonoBehaviour
{
    //关卡类型
    public SceneType MyType;
    //场景事件是否已经开始
    public bool bSpecailEvent;
    //场景按钮是否可用
    public bool IsButton = true;
    //场景动画，状态名就是GameAniType的名字
    public Animation SceneAnimation;
    //场景事件中，每隔这么久通知一次关卡（如海底的FlyItem）
    private const float SceneEventDeltaTime = 5f;

    //初始化关卡
    public virtual void InitializeLevel()
    {
        if (SceneAnimation == null)
        {
            SceneAnimation = GetComponent<Animation>();
        }
        bSpecailEvent = false;
        PlaySceneDefault();
    }

    //离开关卡
    public virtual void LeaveLevel()
    {
        StopSceneEvent();
    }

    //场景事件开始
    public virtual void SpecailEvent()
    {
        bSpecailEvent = true;
        CancelInvoke("SceneEvent");
        InvokeRepeating("SceneEvent", 0f, SceneEventDeltaTime);
    }

    //场景事件结束，bSpecailEvent不复位，本关卡的事件只有一次
    public void StopSceneEvent()
    {
        CancelInvoke("SceneEvent");
    }

    //游戏进行中才通知关卡自己的场景事件
    void SceneEvent()
    {
        if (BCGameWorld.MyGameState == GameState.CoinGame)
        {
            SendMessage("FlyItem", SendMessageOptions.DontRequireReceiver);
        }
    }

    //播放名字为ani的动画
    public void PlayAnimation(GameAniType ani)
    {
        if (SceneAnimation != null)
        {
            SceneAnimation.Play(ani.ToString());
        }
    }

    //没有动画在播时回到默认动画
    public void PlaySceneDefault()
    {
        if (SceneAnimation != null && SceneAnimation.clip != null && !SceneAnimation.isPlaying)
        {
            SceneAnimation.Play();
        }
    }
}
