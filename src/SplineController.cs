/*
 * Moves the object along a Catmull-Rom curve through SplineRoot's children, taken in child order.
 * Time on each segment is in proportion to its straight-line length. Update rereads the path
 * whenever SplineRoot is swapped, which restarts the object at the first point. Movement only
 * advances after ContinueFly and halts on Stop. At the end the object rests on the last point and
 * SplineRoot is deactivated.
 */
using UnityEngine;

//沿SplineRoot的子物体（按顺序是路径点）飞行，暂停时停住
public class SplineController : MonoBehaviour
{
    //路径根节点
    public GameObject SplineRoot;
    //飞完整条路径的时间
    public float Duration = 10f;

    private GameObject _Root;
    private Vector3[] _Points;
    private float[] _Times;
    private float _CurTime;
    private bool _Flying;
    private bool _Finished;

    //继续飞
    public void ContinueFly()
    {
        _Flying = true;
    }

    //停住
    public void Stop()
    {
        _Flying = false;
    }

    //读路径点，每段的时间按长度分
    private void ReadPath()
    {
        _Root = SplineRoot;
        _CurTime = 0f;
        _Finished = false;
        Transform root = SplineRoot.transform;
        int num = root.childCount;
        _Points = new Vector3[num];
        _Times = new float[num];
        float length = 0f;
        for (int i = 0; i < num; i++)
        {
            _Points[i] = root.GetChild(i).position;
            if (i > 0)
            {
                length += Vector3.Distance(_Points[i - 1], _Points[i]);
            }
            // _Times first holds cumulative distance and is then scaled to seconds. Example: gaps
            // of 3 and then 1 with Duration 10 give times 0, 7.5 and 10.
            _Times[i] = length;
        }
        for (int i = 0; i < num; i++)
        {
            // If all points coincide, every time is 0, and the first flying frame jumps to the
            // last point.
            _Times[i] = length > 0 ? _Times[i] / length * Duration : 0f;
        }
        if (num > 0)
        {
            transform.position = _Points[0];
        }
    }

    //Catmull-Rom插值，过每个路径点
    private Vector3 GetPoint(int i, float t)
    {
        // At the ends of the path the first or last point stands in for the missing neighbour.
        Vector3 p0 = _Points[Mathf.Max(i - 1, 0)];
        Vector3 p1 = _Points[i];
        Vector3 p2 = _Points[i + 1];
        Vector3 p3 = _Points[Mathf.Min(i + 2, _Points.Length - 1)];
        float t2 = t * t;
        float t3 = t2 * t;
        return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
    }

    void Update()
    {
        if (SplineRoot == null)
        {
            return;
        }
        if (SplineRoot != _Root)
        {
            ReadPath();
        }
        if (!_Flying || _Finished || _Points.Length == 0)
        {
            return;
        }
        _CurTime += Time.deltaTime;
        int last = _Points.Length - 1;
        if (_CurTime >= _Times[last])
        {
            //飞到终点：停在最后一点，收起路径，下次飞行时再打开
            transform.position = _Points[last];
            _Finished = true;
            SplineRoot.SetActive(false);
            return;
        }
        int i = 0;
        // Scans from the start each frame to find the segment whose time span holds _CurTime.
        while (i < last - 1 && _CurTime >= _Times[i + 1])
        {
            i++;
        }
        float seg = _Times[i + 1] - _Times[i];
        transform.position = GetPoint(i, seg > 0 ? (_CurTime - _Times[i]) / seg : 1f);
    }
}
