/*
 * Moves the bubble linearly to the target with MiniItween and destroys it once the tween finishes.
 */
using UnityEngine;

//海底的气泡：飞到目标点后消失
public class PaoPao : MonoBehaviour
{
    //在time秒内飞到target
    public void Fly(Vector3 target, float time)
    {
        MiniItween.MoveTo(gameObject, target, time).myDelegateFunc += OnFlyFinished;
    }

    void OnFlyFinished()
    {
        Destroy(gameObject);
    }
}
