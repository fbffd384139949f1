/*
 * Jitters the camera to random rotations of up to the given angle on each axis. The pose it
 * jitters around is captured on the first call, so the camera doesn't drift. CameraReset restores
 * that pose and lets the next shake capture a new one.
 */
using UnityEngine;

//摄像机震动：地震时按角度晃动，复位回原来的角度
public class CameraControl : MonoBehaviour
{
    private Quaternion _Rotation;
    private bool _Shaking;

    //按角度晃一下
    public void CameraShaking(float shakingAngel)
    {
        if (!_Shaking)
        {
            _Rotation = transform.rotation;
            _Shaking = true;
        }
        transform.rotation = _Rotation * Quaternion.Euler(Random.Range(-shakingAngel, shakingAngel), Random.Range(-shakingAngel, shakingAngel), Random.Range(-shakingAngel, shakingAngel));
    }

    //停止震动，回到原来的角度
    public void CameraReset()
    {
        if (_Shaking)
        {
            _Shaking = false;
            transform.rotation = _Rotation;
        }
    }
}
