/*
 * Checks the project's Timer and Globals directly in the test process, without starting the game
 * or feeding it commands.
 */
using Xunit;

// The rules that the jobs rest on, in the project's own classes
public class RuleTests
{
    [Fact]
    public void TimerRunsEachPhaseForItsOwnLengthAndCompletesAfterTheLast()
    {
        Timer timer = new Timer(0.12f);
        timer.AddPhase(0.22f);
        timer.Start();
        timer.Update();
        timer.Update();
        Assert.Equal(0, timer.mode);
        timer.Update();
        Assert.Equal(1, timer.mode);
        for (int i = 0; i < 4; i++)
            timer.Update();
        Assert.False(timer.complete);
        timer.Update();
        Assert.True(timer.complete);
    }

    [Fact]
    public void ScoresKeepTheBestTimesInOrderUnderTheirPlayers()
    {
        float[] times = { 30f, 10f, 50f, 20f, 60f, 40f };
        for (int i = 0; i < times.Length; i++)
        {
            Globals.player = "p" + i;
            Globals.AddScore(1, times[i]);
        }
        // Six times for game 1 keep only the five lowest in ascending order, with each player's
        // name at the same index. The highest, 60, is dropped, and game 0 gets nothing.
        Assert.Equal(new[] { 10f, 20f, 30f, 40f, 50f }, Globals.scoreTimes[1]);
        Assert.Equal(new[] { "p1", "p3", "p0", "p5", "p2" }, Globals.scoreNames[1]);
        Assert.Empty(Globals.scoreTimes[0]);
    }
}
