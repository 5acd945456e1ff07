/*
 * Exercises the project's scene scripts on the stubbed engine. Each test builds objects through a
 * Program helper, moves them on with Program.Run or Program.Seek, and then asserts on active
 * flags, line points, local scales or animation times.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that xunit runs the tests one after another: the scene and clock are global.
public class JobTests
{
    [Fact]
    public void ArcBowsSidewaysAndRedrawsWhenAnEndMoves()
    {
        var arc = Program.Arc(new Vector3(10, 0, 0), 0.1f, 10);
        Program.Run(1);
        var line = arc.GetComponent<LineRenderer>();
        // With 10 as the last argument there are 11 points. The middle one sits 0.5 off the
        // straight line, at right angles to both the line and up: (5,0,0) moved along z, then
        // (0,0,5) moved along -x once the end is at (0,0,10).
        Assert.Equal(11, line.positionCount);
        Assert.Equal(new Vector3(5, 0, 0.5f), line.GetPosition(5));
        arc.end.position = new Vector3(0, 0, 10);
        Program.Run(1);
        Assert.Equal(new Vector3(-0.5f, 0, 5), line.GetPosition(5));
    }

    [Fact]
    public void BloodCellsFollowTheMarksAndKeepTheirStateBetweenThem()
    {
        var blood = Program.Blood((0, 20, false), (40, 60, true));
        // Frames 10 and 30 come before the shown mark and 50 falls inside it. Going back to 30
        // keeps the cells shown, so a seek between marks leaves the last state unchanged.
        foreach (var (frame, shown) in new[] { (10, false), (30, false), (50, true), (30, true) })
        {
            Program.Seek(blood.ownAnimation, frame);
            Assert.All(Program.Cells(blood), c => Assert.Equal(shown, c.activeSelf));
        }
        Assert.True(blood.gameObject.activeSelf);
    }

    [Fact]
    public void EarHidesAndShowsTheGivenArray()
    {
        var ear = Program.Ear();
        ear.HideEar(ear.leftEar);
        Assert.All(ear.leftEar, o => Assert.False(o.activeSelf));
        ear.ShowEar(ear.leftEar);
        Assert.All(ear.leftEar, o => Assert.True(o.activeSelf));
    }

    [Fact]
    public void LessonOpensOnlyTheChosenStepAndNoneForAnUnknownOne()
    {
        var lesson = Program.Lesson(1);
        Program.Run(1);
        lesson.StepWasSelected("synapse");
        Assert.Equal(new[] { false, true, false }, Program.States(lesson).Select(s => s.activeSelf));
        // No step is set up for lungs, so every state closes, including the one the synapse step
        // opened.
        lesson.StepWasSelected("lungs");
        Assert.All(Program.States(lesson), s => Assert.False(s.activeSelf));
    }

    /// <summary>
    /// Child frame = parent frame × rate + delay: 10 × 2 + 5 = 25, while 50 × 1 + 20 = 70 comes
    /// back as 10 once wrapped.
    /// </summary>
    [Theory]
    [InlineData(2, 5, 10, 25)]
    [InlineData(1, 20, 50, 10)] // the delay wraps past the child's last frame
    public void FollowTakesTheParentFrameTimesRatePlusDelay(float rate, int delay, int parentFrame, int childFrame)
    {
        var follow = Program.Follow(rate, delay);
        Program.Seek(follow.parentAnimation, parentFrame);
        Assert.Equal(childFrame, Program.FrameOf(follow.GetComponent<Animation>()));
    }

    [Fact]
    public void HeartbeatMarkerHidesOneObjectPerRange()
    {
        var marker = Program.Heartbeat();
        // Frames 124 and 125 fall on either side of a range edge, and each frame must leave
        // exactly one of the three objects hidden.
        foreach (var (frame, hidden) in new[] { (124, marker.xpto1), (125, marker.xpto3), (160, marker.xpto2) })
        {
            Program.Seek(marker.parentAnimation, frame);
            Assert.Equal(new[] { hidden }, new[] { marker.xpto1, marker.xpto2, marker.xpto3 }.Where(o => !o.activeSelf));
        }
    }

    [Fact]
    public void NephronStartsHiddenGrowsWhenOpenedLaterAndIsWholeWhenReopenedAtOnce()
    {
        var lesson = Program.Lesson(1);
        Program.Run(1);
        var model = Program.Nephron(lesson);
        Assert.False(model.transform.parent.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, model.transform.localScale);
        // After four more frames the nephron is selected, and 16 frames later it is at half its
        // full 3.828073 scale. Selecting it again makes it whole at once, and so does a first
        // selection on a fresh lesson.
        Program.Run(4);
        lesson.StepWasSelected("nephron");
        Program.Run(16);
        Assert.Equal(Vector3.one * 3.828073f * 0.5f, model.transform.localScale);
        lesson.StepWasSelected("nephron");
        Assert.Equal(Vector3.one * 3.828073f, model.transform.localScale);
        lesson = Program.Lesson(0);
        Program.Run(5);
        lesson.StepWasSelected("nephron");
        Assert.Equal(Vector3.one * 3.828073f, Program.Nephron(lesson).transform.localScale);
    }

    [Fact]
    public void SynapsePlaysStagesInTurnWrapsStopsAndIsClearedOnDisable()
    {
        var synapse = Program.Synapse(3);
        Program.Run(1);
        // PlayAnim sets the third stage's time to 0.5 at once. After 17 frames only the second
        // stage shows, after 32 more the stage is back at 0, and StopAnim keeps it there.
        synapse.PlayAnim();
        Assert.Equal(0.5f, synapse.states[2].animCtrl.GetCurrentAnimationTime());
        Program.Run(17);
        Assert.Equal(new[] { false, true, false }, synapse.states.Select(s => s.objs[0].activeSelf));
        Program.Run(32);
        Assert.Equal(0, Program.Stage(synapse));
        synapse.StopAnim();
        Program.Run(64);
        Assert.Equal(0, Program.Stage(synapse));
        synapse.gameObject.SetActive(false);
        Assert.All(synapse.states, s => Assert.False(s.GetState()));
    }

    [Fact]
    public void SynapseWithoutStagesLogsAndPlaysNothing()
    {
        var output = Console.Out;
        var log = new StringWriter();
        // The stub's Debug.Log writes to Console.Out, so swapping the writer captures the message,
        // and the writer is restored before the assertion.
        Console.SetOut(log);
        Program.Synapse(0).PlayAnim();
        Console.SetOut(output);
        Assert.Equal("No Animations to play", log.ToString().Trim());
    }
}
