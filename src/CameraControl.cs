using UnityEngine;

//摄像机震动：地震时晃一段时间，复位回原来的角度
public class CameraControl : MonoBehaviour
{
    //每次震动持续的时间
    private const float ShakeTime = 0.3f;

    private Quaternion _Rotation;
    private bool _Shaking;
    private float _ShakeAngle;
    private float _ShakeEnd;

    //按角度震动一段时间
    public void CameraShaking(float shakingAngel)
    {
        if (!_Shaking)
        {
            _Rotation = transform.rotation;
            _Shaking = true;
        }
        _ShakeAngle = shakingAngel;
        _ShakeEnd = Time.time + ShakeTime;
        Shake();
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

    private void Shake()
    {
        transform.rotation = _Rotation * Quaternion.Euler(Random.Range(-_ShakeAngle, _ShakeAngle), Random.Range(-_ShakeAngle, _ShakeAngle), Random.Range(-_ShakeAngle, _ShakeAngle));
    }

    void Update()
    {
        if (!_Shaking)
        {
            return;
        }
        if (Time.time < _ShakeEnd)
        {
            Shake();
        }
        else
        {
            CameraReset();
        }
    }
}
