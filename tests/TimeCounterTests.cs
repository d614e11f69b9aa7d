/*
 * Runs TimeCounter timers through host.Wait and counts how often each callback is called.
 * SetTimeData with -1 makes a new timer and returns its key, which PauseTimeData, ResumeTimeData,
 * AddTimeData, ClearTimeDataAndCallback and a later SetTimeData take.
 */
using Xunit;

/// <summary>
/// The timers every buff rests on, run by TimeCounter on the boot scene's God object.
/// </summary>
public class TimeCounterTests : GameTest
{
    [Fact]
    public void TimerFiresOnceAfterItsTimeAndPauseAddClearChangeIt()
    {
        int fired = 0;
        TimeCounter.SetTimeData(-1, 1f, list => fired++);
        host.Wait(0.8f);
        Assert.Equal(0, fired);
        // A 1 s timer fires once between 0.8 and 1.2 s and never again.
        host.Wait(0.4f);
        Assert.Equal(1, fired);
        host.Wait(2f);
        Assert.Equal(1, fired);

        int paused = 0;
        int key = TimeCounter.SetTimeData(-1, 0.5f, list => paused++);
        TimeCounter.PauseTimeData(key);
        host.Wait(1f);
        Assert.Equal(0, paused);
        // Time spent paused does not count, so 0.5 s still remains after the resume.
        TimeCounter.ResumeTimeData(key);
        host.Wait(0.7f);
        Assert.Equal(1, paused);

        int added = 0;
        key = TimeCounter.SetTimeData(-1, 0.5f, list => added++);
        host.Wait(0.3f);
        // Adding 0.5 s at 0.3 s moves the due time to 1.0 s: nothing has fired by 0.7 s, and by
        // 1.2 s there is exactly one call.
        TimeCounter.AddTimeData(key, 0.5f, list => added++);
        host.Wait(0.4f);
        Assert.Equal(0, added);
        host.Wait(0.5f);
        Assert.Equal(1, added);

        int cleared = 0;
        key = TimeCounter.SetTimeData(-1, 10f, list => cleared++);
        // Clearing runs the callback at once, and the timer never fires afterwards.
        TimeCounter.ClearTimeDataAndCallback(key);
        Assert.Equal(1, cleared);
        host.Wait(11f);
        Assert.Equal(1, cleared);

        int rearmed = 0;
        TimeData.TimeOut again = null;
        // On its first call the callback sets the same key again for 0.5 s, so it runs at 0.5 s
        // and 1.0 s only.
        again = list => { if (++rearmed == 1) key = TimeCounter.SetTimeData(key, 0.5f, again); };
        key = TimeCounter.SetTimeData(-1, 0.5f, again);
        host.Wait(1.4f);
        Assert.Equal(2, rearmed);
    }
}
