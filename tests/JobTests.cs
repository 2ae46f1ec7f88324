/*
 * Drives the example's Player with typed lines and checks what it shows, counting prompts by the
 * "plays clip" lines written to the redirected console. xUnit builds a new instance per test, so
 * each test gets a fresh Player over a reloaded static scene.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

// Each job as a user types it into the example's player; one class, as the engine's scene is static.
public class JobTests
{
    readonly StringWriter console = new StringWriter();
    readonly Player player = new Player();

    /// <summary>
    /// Field initializers run before this body, so anything the Player prints while being built is
    /// not captured.
    /// </summary>
    public JobTests() => Console.SetOut(console);

    int Prompts() => Regex.Matches(console.ToString(), "plays clip").Count;

    string Run(params string[] lines)
    {
        string shows = null;
        foreach (string line in lines)
            shows = player.Run(line);
        return shows;
    }

    /// <summary>
    /// Reads one of the timer's private string arrays from the first active timer.
    /// </summary>
    string[] Texts(string name) => (string[])typeof(timer).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MonoBehaviour.FindObjectOfType<timer>());

    [Fact]
    public void ManualShowsAPromptWithItsOwnDescriptionAndNGivesTheNext()
    {
        string[] shows = Run("Manual").Split('\n');
        int state = Array.IndexOf(Texts("playStates"), shows[0]);
        // The first line must be a play state at an index up to 12, and the second that state's
        // own description.
        Assert.InRange(state, 0, 12);
        Assert.Equal(Texts("descriptions")[state], shows[1]);
        Assert.Equal(new[] { "Press \"N\" for your next prompt", "[Reset]", "[Quit]" }, shows[2..]);
        Run("N");
        Assert.Equal(2, Prompts());
    }

    [Fact]
    public void TimerSetupAsksForTheMinimumThenTheMaximumAndRefusesWhatIsNotANumber()
    {
        Assert.Contains("minimum time", Run("Timer"));
        Assert.Contains("only enter positive integer values", Run("abc"));
        Assert.Contains("maximum time", Run("3"));
        // A maximum under the minimum still starts the timer.
        Assert.Equal(new[] { "[Reset]", "[Quit]" }, Run("1").Split('\n')[2..]);
        Assert.Equal(1, Prompts());
    }

    [Fact]
    public void TimedPromptComesOnceTheSecondsHavePassedNotBefore()
    {
        // The null line runs one more frame without input.
        Run("Timer", "1", "1", null);
        Assert.Equal(1, Prompts());
        // A little over the one second given as both bounds, so the wait is over by the next
        // frame.
        Thread.Sleep(1100);
        player.Run(null);
        Assert.Equal(2, Prompts());
    }

    [Fact]
    public void SStopsARunningTimerAndStartsItAgain()
    {
        Run("Timer", "0", "0", "S");
        int stopped = Prompts();
        // Two idle frames with no new prompt show that S stopped the timer.
        Run(null, null);
        Assert.Equal(stopped, Prompts());
        Run("S");
        Assert.True(Prompts() > stopped);
    }

    [Fact]
    public void ResetStopsTheTimerAndBringsBackSelectModeAndItsSetup()
    {
        string shows = Run("Timer", "0", "0", "Reset");
        int prompts = Prompts();
        Run(null, null);
        Assert.Equal(prompts, Prompts());
        Assert.StartsWith("Select Mode", shows);
        Assert.EndsWith("[Manual]\n[Timer]\n[Quit]", shows);
        Assert.Contains("minimum time", Run("Timer"));
        Assert.Contains("maximum time", Run("5"));
    }

    [Theory]
    [InlineData("Escape")]
    [InlineData("Quit")]
    public void EscapeAndTheQuitButtonEndThePlayer(string line)
    {
        Run(line);
        Assert.False(Scene.running);
    }
}
