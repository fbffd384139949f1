/*
 * Follows BCTaskManage through its states. WaitForTask lasts a timed wait, then TaskCheck places
 * an object whose BCGameObj state is SpawnPointDouShu and counts down. Catching that object with
 * Basket.Catch pays the reward, while letting the count run out fails the task. Skip moves
 * Time.time directly because the manager times itself by that clock. Draw forces TaskFinish and
 * runs one Loop to choose the next task. The tests also cover the interstitial after two
 * completions, level-gated task ids, the wait schedule and the reward kinds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Random tasks: a timed task over its object, paid when the object is caught, failed when time runs out.
public class TaskTests
{
    // Moves the game's clock on (tasks wait and count down by Time.time) and runs a frame.
    static void Skip(float seconds)
    {
        // Changing Time.time alone runs nothing; the following frame is what lets the manager see
        // the new time.
        Time.time += seconds;
        Play.Do("wait 0.02");
    }

    // The current task's object on the table.
    static GameObject TaskObj()
    {
        // First throws when no task object is active, so this must only be called while a task is
        // running.
        return Engine.SceneObjects().First(g => g.activeInHierarchy && g.GetComponent<BCGameObj>() != null
            && g.GetComponent<BCGameObj>().State == (int)ObjState.SpawnPointDouShu);
    }

    // Draws the next task as the manager does after one ends.
    static int Draw(BCTaskManage tasks)
    {
        // TaskFinish followed by a single Loop makes the manager pick the next task; its id is
        // then read back.
        tasks.TaskManagerStaty = BCTaskManage.TaskStaty.TaskFinish;
        tasks.Loop();
        return tasks.CurrentTaskID;
    }

    [Fact]
    public void TaskCountsDownPaysWhenItsObjectIsCaughtAndTheNextFailsByTime()
    {
        Play.Begin();
        BCTaskManage tasks = BCGameWorld.ShareTaskManage;
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        // The first wait is 30 seconds. The extra 0.1 s frame lets the task start and show 59 on
        // its count.
        Skip(30);
        Play.Do("wait 0.1");
        Assert.Equal(BCTaskManage.TaskStaty.TaskCheck, tasks.TaskManagerStaty);
        Assert.True(Play.Saw("[sound] Task"));
        Assert.True(Play.Saw("[label] TimeLabel: 59"));
        GameObject obj = TaskObj();
        Assert.Equal(tasks.GetTaskGold(tasks.CurrentTaskID), obj.GetComponent<BCGameObj>().ID);
        Assert.NotNull(GameObject.Find("TaskShow(Clone)"));

        int coin = data.Coin;
        int reward = tasks.GetTaskRewardNum(tasks.CurrentTaskID);
        Basket.Catch(obj);
        Play.Do("wait 0.1");
        Assert.True(Play.Saw("[sound] Task_reward"));
        // This is a lower bound, so any other coins gained during the wait do not fail the check.
        Assert.True(data.Coin >= coin + reward);
        Assert.Null(GameObject.Find("TaskShow(Clone)"));

        // The second wait is 60 s. Another 60 s then passes with no catch, so the task fails with
        // BeiShang and pays nothing.
        Skip(60);
        Assert.Equal(BCTaskManage.TaskStaty.TaskCheck, tasks.TaskManagerStaty);
        int n = Play.Output.Count;
        Skip(60);
        Assert.Contains(Play.Since(n), l => l.Contains("plays BeiShang"));
        Assert.DoesNotContain("[sound] Task_reward", Play.Since(n));
        Assert.NotEqual(BCTaskManage.TaskStaty.TaskCheck, tasks.TaskManagerStaty);
    }

    [Fact]
    public void TwoTasksDoneAskForTheInterstitial()
    {
        Play.Begin();
        // TaskCompleteTime is static and so outlives earlier tests. It is zeroed here, and after
        // the second completion it is back at 0 along with the shown interstitial.
        BCTaskManage.TaskCompleteTime = 0;
        int n = Play.Output.Count;
        Skip(30);
        Basket.Catch(TaskObj());
        Play.Do("wait 0.1");
        Assert.DoesNotContain(Play.Since(n), l => l.StartsWith("[ads] interstitial shown"));
        Skip(60);
        Basket.Catch(TaskObj());
        Play.Do("wait 0.1");
        Assert.Contains(Play.Since(n), l => l.StartsWith("[ads] interstitial shown"));
        Assert.Equal(0, BCTaskManage.TaskCompleteTime);
    }

    [Fact]
    public void TasksComeFromThoseTheLevelUnlocks()
    {
        Play.Begin();
        BCTaskManage tasks = BCGameWorld.ShareTaskManage;
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        // A fixed seed makes the 200 draws repeat. Level 1 yields only ids 1 and 2, while level 10
        // yields ids 1 to 5.
        Random.InitState(1);
        Assert.Equal(new[] { 1, 2 }, Enumerable.Range(0, 200).Select(i => Draw(tasks)).Distinct().OrderBy(id => id));
        data.Level = 10;
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Enumerable.Range(0, 200).Select(i => Draw(tasks)).Distinct().OrderBy(id => id));
    }

    [Fact]
    public void WaitBeforeEachTaskFollowsRandomTaskTimeThenKeepsItsLast()
    {
        Play.Begin();
        BCTaskManage tasks = BCGameWorld.ShareTaskManage;
        // The waits follow 30, 60, 90, 120 and 180 seconds; the sixth round shows that 180 is then
        // kept.
        foreach (int wait in new[] { 30, 60, 90, 120, 180, 180 })
        {
            // One second short of the wait the manager is still waiting; at the full wait the task
            // has started.
            Skip(wait - 1);
            Assert.Equal(BCTaskManage.TaskStaty.WaitForTask, tasks.TaskManagerStaty);
            Skip(1);
            Assert.Equal(BCTaskManage.TaskStaty.TaskCheck, tasks.TaskManagerStaty);
            // Time runs out; the next frame starts the next wait.
            Skip(200);
            // Skip(200) outlasts the task's time so it fails. This extra frame starts the next
            // wait, so the next round's count begins from here.
            Play.Do("wait 0.02");
        }
    }

    [Fact]
    public void TaskRewardGoesToTheBagOrTheJewels()
    {
        Play.Begin();
        BCTaskManage tasks = BCGameWorld.ShareTaskManage;
        DataPlayer data = BCGameWorld.Instance.GetDataPlayer;
        // Level 20 unlocks tasks 4 and 7, which the loops below draw until they come up.
        data.Level = 20;
        // Task 4 pays a Strech (2014) into the bag's second slot.
        while (Draw(tasks) != 4) { }
        // This is 30 s because it is the first wait since Play.Begin; the next task waits 60.
        Skip(30);
        int strech = data.PlayerBag[1];
        Basket.Catch(TaskObj());
        // The catch pays at once, with no frame in between.
        Assert.Equal(strech + 1, data.PlayerBag[1]);
        // Task 7 pays 2 jewels.
        while (Draw(tasks) != 7) { }
        Skip(60);
        int jewel = data.Jewel;
        Basket.Catch(TaskObj());
        Assert.Equal(jewel + 2, data.Jewel);
    }
}
