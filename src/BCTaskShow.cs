/*
 * Shows a whole-second countdown label floating two units above a target transform. CreateTaskTime
 * must run first, because Update does nothing until then. After that, each frame moves the label
 * to the target. The time only counts down while the state is CoinGame, so pausing freezes the
 * number. The label destroys itself when the time runs out or when the target is gone or inactive.
 */
using UnityEngine;

//任务物体上的倒计时，跟着任务物体走
public class BCTaskShow : MonoBehaviour
{
    //显示在任务物体上方的偏移
    private Vector3 _Offset = new Vector3(0, 2f, 0);

    private Transform _Target;
    private float _RestTime;
    private UILabel _TimeLabel;
    private bool _Started;

    //开始显示任务物体的倒计时
    public void CreateTaskTime(Transform target, int time)
    {
        _Target = target;
        _RestTime = time;
        _TimeLabel = GetComponentInChildren<UILabel>();
        _Started = true;
        ShowTime();
    }

    private void ShowTime()
    {
        transform.position = _Target.position + _Offset;
        if (_TimeLabel != null)
        {
            // Example: with 4.7 seconds left the label shows 4, and a slightly negative remainder
            // shows 0.
            _TimeLabel.text = Mathf.Max(0, Mathf.FloorToInt(_RestTime)).ToString();
        }
    }

    void Update()
    {
        if (!_Started)
        {
            return;
        }
        //任务物体进了篮子、掉落（回到对象池）或被销毁就不再显示
        if (_Target == null || !_Target.gameObject.activeInHierarchy)
        {
            Destroy(gameObject);
            return;
        }
        //暂停时倒计时也停
        if (BCGameWorld.MyGameState == GameState.CoinGame)
        {
            _RestTime -= Time.deltaTime;
        }
        if (_RestTime <= 0)
        {
            Destroy(gameObject);
            return;
        }
        ShowTime();
    }
}
