/*
 * Base behaviour for a level object that drives its Animation and a one-shot scene event.
 * InitializeLevel finds the Animation if none was assigned, clears the event flag and starts the
 * default clip only if nothing is already playing. SpecailEvent sets the flag and sends FlyItem to
 * the components on the same object, none of which has to handle it. PlayAnimation plays the state
 * named after the GameAniType member.
 */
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

    //场景事件开始，通知关卡自己的事件（如海底的FlyItem）
    public virtual void SpecailEvent()
    {
        bSpecailEvent = true;
        SendMessage("FlyItem", SendMessageOptions.DontRequireReceiver);
    }

    //场景事件结束，bSpecailEvent不复位，本关卡的事件只有一次；基类没有持续的事件要停
    public void StopSceneEvent()
    {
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
