/*
 * Drives BCTimeManager with simulated engine frames of 0.1 seconds, calling Loop after each, and
 * checks a one-shot timer's tick count across start, pause, resume and restart.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// BCTimeManager's timers on the engine's time.
public class TimerTests
{
    [Fact]
    public void TimerTicksOnceAfterItsTimeStopsContinuesAndRestarts()
    {
        Engine.Reset();
        BCTimeManager manager = new GameObject("Timers").AddComponent<BCTimeManager>();
        Engine.Frame(0.1f);
        int ticks = 0;
        BCTimer timer = new BCTimer(1f, () => ticks++);
        manager.AddTimerTask(timer);
        timer.StartTime();
        // Nine frames give 0.9 seconds, short of the 1-second duration, so no tick yet.
        for (int i = 0; i < 9; i++) { Engine.Frame(0.1f); manager.Loop(); }
        Assert.Equal(0, ticks);
        // Twenty-one more frames reach 3.0 seconds yet yield one tick, so the timer does not
        // repeat.
        for (int i = 0; i < 21; i++) { Engine.Frame(0.1f); manager.Loop(); }
        Assert.Equal(1, ticks);

        timer.Restart();
        for (int i = 0; i < 5; i++) { Engine.Frame(0.1f); manager.Loop(); }
        manager.StopTimerTask();
        for (int i = 0; i < 20; i++) { Engine.Frame(0.1f); manager.Loop(); }
        Assert.Equal(1, ticks);
        manager.ContinueTimerTask();
        // Five frames before the pause plus six after make 1.1 running seconds, which passes 1
        // second only if the 2 paused seconds are not counted.
        for (int i = 0; i < 6; i++) { Engine.Frame(0.1f); manager.Loop(); }
        Assert.Equal(2, ticks);

        // A pause and a resume start neither a timer that has ticked nor one never started.
        int unstartedTicks = 0;
        manager.AddTimerTask(new BCTimer(0.5f, () => unstartedTicks++));
        manager.StopTimerTask();
        manager.ContinueTimerTask();
        for (int i = 0; i < 10; i++) { Engine.Frame(0.1f); manager.Loop(); }
        Assert.Equal(2, ticks);
        Assert.Equal(0, unstartedTicks);
    }
}
