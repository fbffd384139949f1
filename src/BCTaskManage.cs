/*
 * Runs timed random tasks, each asking the player to collect a number of one goal object within a
 * time limit for a reward. Task rows come from the Resources asset "Random", and the delays before
 * each task, indexed by task count, come from "RandomTaskTime". A task is picked by cumulative
 * weight among those unlocked at the player's level. Each Loop call drives a three-state cycle.
 * TaskFinish picks and registers the next task and schedules its start, WaitForTask announces it
 * when the delay has passed, and TaskCheck counts down to failure while CheckTask counts matches
 * toward completion. Rewards, UI events, sounds and animations go through BCGameWorld, UIManager
 * and BCSoundPlayer.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;
using System.IO;

//任务基本数据（包括随机任务和名称任务）
public class TaskBase
{
    public int ID;
    public string Name;
    public int Goal;
    public int Num;
    public int TaskTime;
    public int Reward;
    public int Rewardnum;
    public int Weight;
    public int Unlock;
}

//任务管理器
public class BCTaskManage : MonoBehaviour {

    /// <summary>
    /// Set in InitWithGameWorld.
    /// </summary>
    public static BCTaskManage Instance = null;

    //从BC游戏世界得到引用
    BCGameWorld  _ShareBCGameWorld;
    BCObjManager _ShareBCObjManager;

    //任务配置字典
    public Dictionary<int, TaskBase> RadomTaskDic;

    //权重字典
    SortedDictionary<int,int> _RandomTaskWeightDic;

    //当前任务
    int[] _CurrentTask;
    //当前任务的金币
    int _RandomTaskNum;
    //开始时间
    float _BeginTime;
    //任务时间
    int _TaskTime;
    //任务结束时间
    float _TaskFinishTime;
    /// <summary>
    /// 现在存储的是任务表的ID
    /// </summary>
    public int CurrentTaskID;


    /// <summary>
    /// Starts at 1 and goes up after each completed or failed task. It picks the delay row used
    /// before the next task starts.
    /// </summary>
    int _TaskIndex;         //任务的随机次序
    int _NextUnlockRandomLV;    //下个要发放的新任务的等级
    int _MaxWeight;      //总权重

    //任务间隔表
    Dictionary<int,int> _RandomTaskIntervalDic;

    public enum TaskStaty
    {
       WaitForTask  =0,
       TaskCheck  =1,
       TaskFinish =2
    }

    public TaskStaty TaskManagerStaty;

    bool _CanCheck=false;

    /// <summary>
    /// Static, so it counts completions across all instances and is never reset in this class.
    /// </summary>
    public static int TaskCompleteTime=0;

    public void InitWithGameWorld(BCGameWorld bc)
    {
        Instance = this;
        _ShareBCGameWorld = bc;
        _ShareBCObjManager = BCGameWorld.ShareBCObjManger;
		// Starting in TaskFinish makes the first Loop call pick and schedule a task.
		TaskManagerStaty=TaskStaty.TaskFinish;
        _TaskIndex=1;
        // If the task asset is missing, nothing else here is initialized.
        if (LoadTaskConfig())
        {
            InitTask();
            InitRandomIDWeight();
            InitRandomTime();
        }
    }


    /// <summary>
    /// The delay rows must have consecutive keys from 1, because Loop reads them by _TaskIndex and
    /// by Count.
    /// </summary>
    bool InitRandomTime()
    {
        TextAsset randomTaskTimeBytes = Resources.Load("RandomTaskTime", typeof(TextAsset)) as TextAsset;
        if (randomTaskTimeBytes == null)
        {
            return false;
        }

        RandomTaskTime randomTaskData;
        using (StreamReader sr = new StreamReader(new MemoryStream(randomTaskTimeBytes.bytes)))
        {
            _RandomTaskIntervalDic = new Dictionary<int, int>();
            string strJsonData;
            while ((strJsonData = sr.ReadLine()) != null)
            {
                randomTaskData = JsonReader.Deserialize<RandomTaskTime>(strJsonData);
                _RandomTaskIntervalDic.Add(randomTaskData.ID,randomTaskData.time);
            }
            return true;
        }
    }

    void InitRandomIDWeight()
    {
        _RandomTaskWeightDic = new SortedDictionary<int, int>();
        // Stops at the first row whose Unlock is above the player's level, so only the rows before
        // it are added. Rows must therefore be ordered by Unlock.
        foreach (KeyValuePair<int, TaskBase> item in RadomTaskDic)        //根据玩家的见解为任务初始化等级和权重
        {
            if (BCGameWorld.Instance.GetDataPlayer.Level >= item.Value.Unlock)
            {
                if (_RandomTaskWeightDic.Count==0) //添加第一个记录
                {
                    _RandomTaskWeightDic.Add(item.Key, item.Value.Weight);
                    _MaxWeight = item.Value.Weight;
                }
                else
                {
                    _MaxWeight+=item.Value.Weight;
                    _RandomTaskWeightDic.Add(item.Key, _MaxWeight);
                }
                
            }
            else       //检测到下一个任务解锁等级比玩家等级高，跳出循环，stort.
            {
                // This value is set only when a locked row is met. If every row is unlocked, the
                // old value stays and CreateRandomID rebuilds the table on each call.
                _NextUnlockRandomLV = item.Value.Unlock;    //玩家下个解锁的任务等级获得
                return;
            }
        }
    }



	//注册新任务
	void RegisterTask(int id)
	{
		// Each new task starts its progress count from zero.
		_CurrentTask[0]=GetTaskGold(id);
		_CurrentTask[1]=GetTaskNum(id);
		_RandomTaskNum=0;
	}

    //初始化任务
    void InitTask()
    {
        _CurrentTask = new int[2];
        _CurrentTask[0] = -1;
        _CurrentTask[1] = -1;
        _RandomTaskNum = 0;
		CurrentTaskID=-1;
    }

    /// <summary>
    /// 发放新的任务
    /// </summary>
    /// <returns>3,返回的是任务ID ,</returns>
    int CreateRandomID()     
    {

        // Rebuilds the weight table once the player reaches the level of the next locked task.
        if (_NextUnlockRandomLV <= BCGameWorld.Instance.GetDataPlayer.Level)     //按时间触发下一个新任务开启的检测设置
        {
            InitRandomIDWeight();    //任务权重字典重构
        }

        // With int arguments the upper bound is excluded. With totals 10, 40 and 100, a roll of 25
        // is not below 10 but is below 40, so the second task is chosen.
        int random = Random.Range(0, _MaxWeight);  //得到随机数
        foreach (KeyValuePair<int, int> item in _RandomTaskWeightDic)
        {
            if (random < item.Value)
            {
                return item.Key;
            }
        }
        // Reached only when no entry qualifies, as with an empty table.
        return 1;
    }

    //计时器开始启动
    void OnTaskTriggerTimerOver()
    {
        // Picks, registers and announces a task in one step. It skips Loop's wait state and does
        // not set _TaskFinishTime.
        _CanCheck=true;
        CurrentTaskID=CreateRandomID();      //生成任务ID
        RegisterTask(CurrentTaskID);
        _TaskTime = GetTaskTime();
        _ShareBCGameWorld.CreateTaskObj(_CurrentTask[0],_TaskTime);  //发送新任务

        UIManager.UIEventNotify(UIEventType.RandomTaskStart,null);
		BCSoundPlayer.Play(MusicEnum.Task);
        _ShareBCGameWorld.PlayAnimations(GameAniType.TiaoXi);
    }



    public void TaskFail()
    {
        _CanCheck = false;
        _RandomTaskNum = 0;
		UIManager.UIEventNotify(UIEventType.RandomTaskFail,null);
       _ShareBCGameWorld.PlayAnimations(GameAniType.BeiShang);
        // A failure also advances the delay index, and TaskFinish makes the next Loop schedule a
        // new task.
        _TaskIndex++;
        TaskManagerStaty = TaskStaty.TaskFinish;
    }

    /// <summary>
    /// 检测是否匹配当前任务
    /// </summary>
    /// <param name="id">Identifier.</param>
    public bool  CheckTask (int id)
    {
        // Matches are ignored unless a task is active.
        if (!_CanCheck)
            return false; 
		
       if (id == _CurrentTask[0])
       {
           _RandomTaskNum++;

           // With Num 5, the fifth matching id completes the task. Only the call that completes it
           // returns true.
           if (_RandomTaskNum>=(_CurrentTask[1]))
           {
               Taskcomplete();
               TaskCompleteTime++;
               // From the second completion onward, every completion calls Show.
               if (TaskCompleteTime >= 2)
               {
                   BCGameWorld.Instance.Show();
               }
			   return true;
           }
       }
		return false;
    }
    //任务成功之后的处理
    void Taskcomplete()
    {
        _CanCheck = false;
        _TaskIndex ++;
        _RandomTaskNum = 0;    //任务计数值归零
        TaskManagerStaty = TaskStaty.TaskFinish;
        _ShareBCGameWorld.PlayAnimations(GameAniType.KaiXin);

        //奖励玩家
        RewardPlayer();
		BCSoundPlayer.Play(MusicEnum.Task_reward);
        UIManager.UIEventNotify(UIEventType.RandomTaskComplete,null);
    }

    void RewardPlayer()
    {
        // Uses CurrentTaskID, which keeps its value after completion until TaskFinish picks the
        // next task.
        _ShareBCGameWorld.PlayerBagAddItem(GetTaskRewardID(CurrentTaskID),GetTaskRewardNum(CurrentTaskID));
    }



    //GET方法
    public int GetTaskGold(int id)
    {
        return RadomTaskDic[id].Goal;
    }

    public string GetTaskGoldName(int id)
    {
        return _ShareBCObjManager.GetObjName(GetTaskGold(id));
    }

    public int GetTaskNum(int id)
    {
        return RadomTaskDic[id].Num;
    }
	//现在获得的是在任务表里面的ID
	public int GetTaskTime()
    {
        // Reads CurrentTaskID, so it must be called after that field is assigned.
        return RadomTaskDic[CurrentTaskID].TaskTime;
    }
    public int GetTaskRewardID(int id)
    {
        return RadomTaskDic[id].Reward;
    }
    public string GetTaskRewardName(int id)      
    {
        return _ShareBCObjManager.GetObjName(RadomTaskDic[id].Reward);
    }
    public int GetTaskRewardNum(int id)
    {
        return RadomTaskDic[id].Rewardnum;
    }

    public string GetTaskICONName()
	{
        return _ShareBCObjManager.GetObjIcon(RadomTaskDic[CurrentTaskID].Goal);
	}

    public int GetTaskICONID()
    {
        return RadomTaskDic[CurrentTaskID].Goal;
    }


    //任务的更新以时间轴为基础的驱动
    int _RemainsTime;
    public void Loop()
    {
        // Only the CoinGame state advances tasks. Pause shifts deadlines forward, and every other
        // state leaves everything untouched.
        if (BCGameWorld.MyGameState == GameState.CoinGame)
        {
            switch (TaskManagerStaty)
            {
                case TaskStaty.WaitForTask:
                    // True once Time.time reaches the scheduled start.
                    if (Time.time - _BeginTime >= 0)
                    {
                        _CanCheck = true;
                        TaskManagerStaty = TaskStaty.TaskCheck;
                        // The deadline is counted from the scheduled start, not from the frame on
                        // which this check passed.
                        _TaskFinishTime = _BeginTime + _TaskTime;    //任务完成时间
                        _ShareBCGameWorld.CreateTaskObj(_CurrentTask[0], _TaskTime);  //发送新任务
                        UIManager.UIEventNotify(UIEventType.RandomTaskStart, null);
                        BCSoundPlayer.Play(MusicEnum.Task);
                        _ShareBCGameWorld.PlayAnimations(GameAniType.TiaoXi);
                    }
                    break;
                case TaskStaty.TaskCheck:
                    // Floored, so 3.7 seconds left shows as 3. The task fails as soon as less than
                    // one second remains, and the sweat event repeats on every frame while the
                    // value is 3.
                    _RemainsTime = Mathf.FloorToInt(_TaskFinishTime - Time.time);
                    UIManager.UIEventNotify(UIEventType.UpdateTaskRemainsTime,new UIEventParam(_RemainsTime));
                    if (_RemainsTime <= 0)
                    {
                        TaskFail();
                    }
                    else if (_RemainsTime==3)
                    {
                        UIManager.UIEventNotify(UIEventType.RandomTaskSweat,null);
                    }
                    break;
                case TaskStaty.TaskFinish:
                    CurrentTaskID = CreateRandomID();
                    RegisterTask(CurrentTaskID);
                    _TaskTime = GetTaskTime();
                    // With four delay rows, tasks 1 to 4 use their own delays, and every later
                    // task reuses row 4.
                    if (_TaskIndex <= _RandomTaskIntervalDic.Count)
                    {
                        _BeginTime = _RandomTaskIntervalDic[_TaskIndex] + Time.time;
                    }
                    else
                    {
                        _BeginTime = _RandomTaskIntervalDic[_RandomTaskIntervalDic.Count] + Time.time;
                    }
                    TaskManagerStaty = TaskStaty.WaitForTask;
                    break;
            
            }
        }
        else if (BCGameWorld.MyGameState == GameState.Pause)
        {
            switch (TaskManagerStaty)
            {
                case TaskStaty.WaitForTask:
                    // Pushing the start or the deadline forward by each paused frame keeps paused
                    // time from counting.
                    _BeginTime += Time.deltaTime;
                    break;
                case TaskStaty.TaskCheck:
                    _TaskFinishTime += Time.deltaTime;
                    break;
                case TaskStaty.TaskFinish:
                    return;
            }
        }
    }

    //解析任务资源
    bool LoadTaskConfig()
    {
        // A repeated ID in this asset makes Add throw.
        TextAsset randomTaskBytes = Resources.Load("Random", typeof(TextAsset)) as TextAsset;
        if (randomTaskBytes == null)
        {
            return false;
        }

        TaskBase randomTaskData;
        using (StreamReader sr = new StreamReader(new MemoryStream(randomTaskBytes.bytes)))
        {
            RadomTaskDic = new Dictionary<int, TaskBase>();
            string strJsonData;
            while ((strJsonData = sr.ReadLine()) != null)
            {
                randomTaskData = JsonReader.Deserialize<TaskBase>(strJsonData);
                RadomTaskDic.Add(randomTaskData.ID,randomTaskData);
            }
            return true;
        }
    }
}
