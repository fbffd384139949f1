/*
 * Provides pausable one-shot countdown timers driven from outside. On each Loop call BCTimeManager
 * advances every timer in its list by Time.deltaTime, and StopTimerTask and ContinueTimerTask
 * pause or resume all of them together. A BCTimer fires its tick handlers once, when its elapsed
 * time passes the trigger time, and then stays idle until Restart.
 */
using UnityEngine;
using System.Collections.Generic;
public class BCTimeManager :MonoBehaviour {
    public List<BCTimer>    TimerList;   //计时器滴答任务列表
    private int _TimerCount;   //计时器的滴答任务个数
    // Use this for initialization
    void Start () 
    {
        // The list is created here, so AddTimerTask needs Start to have run.
        TimerList = new List<BCTimer>();          
    }
    //添加一个计时器
    public void AddTimerTask(BCTimer timer)
    {
        TimerList.Add(timer);
        _TimerCount++;
    }
    //暂停计时器
    public void StopTimerTask()
    {
        foreach (var task in TimerList)
        {
            task.Stop();
            
        }
    }

    public void ContinueTimerTask()
    {
        foreach (var task in TimerList)
        {
            task.Continue();
        }
        
    }


    public void Loop()
    {
        // Counts additions only, so it acts as a flag that at least one timer exists.
        if (_TimerCount > 0)
        {
            foreach (var task in TimerList)
            {
                task.UpdateTime(Time.deltaTime);
            }
        }
    }
}

public class BCTimer
{
    public delegate void EventHandler();

    public event EventHandler tick;

    private bool b_Tricking;
    private bool b_Stopped;
    private float f_CurTime;
    private float f_TriggerTime;


    private BCTimeManager _ShareTimeManager;

    public BCTimer(float second, EventHandler handle)
    { 
        f_CurTime = 0;
        f_TriggerTime = second;
        this.tick += handle;
    }
    /// <summary>
    /// 开启计时器
    /// </summary>
    public void StartTime()
    {
        // Does not reset the elapsed time; Restart does that.
        b_Tricking = true;    
    }


    /// <summary>
    /// 滴答更新
    /// </summary>
    /// <param name="deltaTime"></param>
    public void UpdateTime(float deltaTime)
    {
        if (b_Tricking)
        {
            f_CurTime += deltaTime;
            // The test is strict. A 2-second timer fed 0.5-second steps does not fire at 2.0 but
            // fires at 2.5.
            if (f_CurTime>f_TriggerTime)
            {
                b_Tricking = false;
                tick();
            }
        }
    }
    /// <summary>
    /// 暂停计时
    /// </summary>
    public void Stop()
    {
        // Records only timers that were running, so Continue resumes those and leaves idle ones
        // idle. A repeated Stop keeps that record.
        b_Stopped = b_Stopped || b_Tricking;
        b_Tricking = false;
    }
	/// <summary>
	/// 计时器继续运行
	/// </summary>

	public void Continue()
	{
		b_Tricking = b_Tricking || b_Stopped;
		b_Stopped = false;
	}

    /// <summary>
    /// 计时器重启
    /// </summary>
    public void Restart()
    {
        b_Tricking = true;
        f_CurTime = 0;
    }

    /// <summary>
    /// 重置计时时间；
    /// </summary>
    /// <param name="second"></param>
    public void ResetTriggerTime(float second)
    {
        // Applies to the countdown in progress, since the elapsed time is not reset.
        f_TriggerTime = second;
    }

}
