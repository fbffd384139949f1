/*
 * Animates one object from a component that adds itself to it. The object is either moved from its
 * position at creation to a target or rotated around a point. When finished, the component removes
 * itself and calls myDelegateFunc. A new tween cancels any unfinished tween of the same kind on
 * the object, so a move and a rotation can run together but two moves cannot.
 */
using UnityEngine;

//简单的补间：挂在物体上，移动或绕点旋转，完成后调用myDelegateFunc并移除自己
public class MiniItween : MonoBehaviour
{
    public enum EasingType
    {
        Linear,
        EaseOutExpo
    }

    public delegate void MyDelegate();

    //补间完成时调用
    public MyDelegate myDelegateFunc;

    private bool _IsRotate;
    private EasingType _Easing;
    private float _Time;
    private float _CurTime;
    private float _Last;
    private bool _Done;

    //移动参数
    private Vector3 _From;
    private Vector3 _To;

    //旋转参数
    private Vector3 _Point;
    private Vector3 _Axis;
    private float _Angle;

    public static MiniItween MoveTo(GameObject obj, Vector3 to, float time)
    {
        return MoveTo(obj, to, time, EasingType.Linear);
    }

    public static MiniItween MoveTo(GameObject obj, Vector3 to, float time, EasingType easing)
    {
        MiniItween tween = Create(obj, false, time, easing);
        tween._From = obj.transform.position;
        tween._To = to;
        return tween;
    }

    public static MiniItween RotateAround(GameObject obj, Vector3 point, Vector3 axis, float angle, float time, EasingType easing)
    {
        MiniItween tween = Create(obj, true, time, easing);
        tween._Point = point;
        tween._Axis = axis;
        tween._Angle = angle;
        return tween;
    }

    //同一物体上同类的旧补间被新的替换
    private static MiniItween Create(GameObject obj, bool rotate, float time, EasingType easing)
    {
        foreach (MiniItween old in obj.GetComponents<MiniItween>())
        {
            if (!old._Done && old._IsRotate == rotate)
            {
                old._Done = true;
                Destroy(old);
            }
        }
        MiniItween tween = obj.AddComponent<MiniItween>();
        tween._IsRotate = rotate;
        tween._Time = time;
        tween._Easing = easing;
        return tween;
    }

    private float Ease(float t)
    {
        if (_Easing == EasingType.EaseOutExpo)
        {
            // Exponential ease-out: at t = 0.5 this gives 1 - 2^-5 ≈ 0.97, so most of the motion
            // happens early. A t of 1 is forced to exactly 1.
            return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
        }
        return t;
    }

    void Update()
    {
        if (_Done)
        {
            return;
        }
        _CurTime += Time.deltaTime;
        // A zero or negative duration finishes in the first Update.
        float t = _Time > 0 ? Mathf.Clamp01(_CurTime / _Time) : 1f;
        float e = Ease(t);
        if (_IsRotate)
        {
            // Rotation is applied as the change in eased progress since the last frame, so the
            // steps add up to _Angle in total.
            transform.RotateAround(_Point, _Axis, _Angle * (e - _Last));
        }
        else
        {
            transform.position = Vector3.Lerp(_From, _To, e);
        }
        _Last = e;

        if (t >= 1f)
        {
            _Done = true;
            // Destroy takes effect at the end of the frame, so the callback still runs here, and
            // _Done blocks any further update.
            Destroy(this);
            if (myDelegateFunc != null)
            {
                myDelegateFunc();
            }
        }
    }
}
