// Does Unity's part for the lesson's scripts, as README.md tells.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static System.Console;

public static class Program
{
    /// <summary>
    /// Runs each lesson script against the objects built below and prints one line per case. Every
    /// check either calls a script method directly, or advances time with Run or Seek and then
    /// reads back active flags, positions or scale.
    /// </summary>
    public static void Main()
    {
        // Ten segments with 0.1 as arcDistPerc. One frame is run before the LineRenderer is read,
        // so the script has had an update first.
        var arc = Arc(new Vector3(10, 0, 0), 0.1f, 10);
        Run(1);
        var line = arc.GetComponent<LineRenderer>();
        Write($"Arc to (10,0,0), 0.1: {line.positionCount} points, middle {V(line.GetPosition(5))}");
        // Moving the end changes nothing printed until the following Run gives the arc another
        // frame.
        arc.end.position = new Vector3(0, 0, 10);
        Run(1);
        WriteLine($"; end to (0,0,10): middle {V(line.GetPosition(5))}");

        var blood = Blood((0, 20, false), (40, 60, true));
        Write("Blood, [0,20) hides, [40,60) shows; cells at frame");
        // Frame 30 comes twice, the second time after 50, so the cells are also read when the clip
        // is scrubbed back into the gap between the two marks.
        foreach (var frame in new[] { 10, 30, 50, 30 })
        {
            Seek(blood.ownAnimation, frame);
            Write($" {frame}: {On(Cells(blood))};");
        }
        WriteLine($" blood {On(blood.gameObject)}");

        var ear = Ear();
        ear.HideEar(ear.leftEar);
        Write($"Ear, HideEar(left): left {On(ear.leftEar)}, right {On(ear.rightEar)}");
        ear.ShowEar(ear.leftEar);
        WriteLine($"; ShowEar(left): left {On(ear.leftEar)}");

        // A one-second tween. The 16 frames that follow are half a second at 1/32 s each, and the
        // line after them reads the nephron as it stands after Start.
        var lesson = Lesson(1);
        Run(16);
        var model = Nephron(lesson).transform;
        WriteLine($"Nephron after Start: {On(model.parent.gameObject)}, scale {V(model.localScale)}");
        foreach (var step in new[] { "synapse", "lungs", "nephron" })
        {
            lesson.StepWasSelected(step);
            WriteLine($"Lesson, {step}: heart synapse nephron {On(States(lesson))}");
        }
        // Another half second passes, so the one-second nephron tween is read about halfway.
        Run(16);
        WriteLine($"Nephron 0.5 s on, tween 1 s: scale {V(model.localScale)}");
        // Selecting the same step a second time shows how the nephron model answers a repeat
        // selection.
        lesson.StepWasSelected("nephron");
        WriteLine($"Nephron selected again: scale {V(model.localScale)}");

        var follow = Follow(2, 20);
        foreach (var frame in new[] { 10, 25 })
        {
            Seek(follow.parentAnimation, frame);
            WriteLine($"Follow, rate 2, delay 20, 60 frames: parent {frame}, child {FrameOf(follow.GetComponent<Animation>())}");
        }

        var marker = Heartbeat();
        // The heartbeat clip is 30 fps over 6 s, which is 180 frames, so 124, 125 and 160 are all
        // scrubbed positions inside it.
        foreach (var frame in new[] { 124, 125, 160 })
        {
            Seek(marker.parentAnimation, frame);
            WriteLine($"Heartbeat, frame {frame}: xpto1 xpto2 xpto3 {On(marker.xpto1, marker.xpto2, marker.xpto3)}");
        }

        var synapse = Synapse(3);
        Run(1);
        synapse.PlayAnim();
        Write($"Synapse, 3 stages of 16 frames, PlayAnim: stage {Stage(synapse)}");
        // The first wait is 17 runs, one more than a stage's 0.5 s (16 runs of 1/32 s), and each
        // later wait is 16. The printed stage is therefore read just after each clip's end would
        // be passed.
        foreach (var frames in new[] { 17, 16, 16 })
        {
            Run(frames);
            Write($"; {frames} frames on: {Stage(synapse)}");
        }
        synapse.StopAnim();
        // 64 runs are two seconds, longer than all three stages together, so the printed stage
        // shows whether StopAnim holds it.
        Run(64);
        WriteLine($"; StopAnim, 64 on: {Stage(synapse)}");
        synapse.gameObject.SetActive(false);
        // The stage states are read after the object is disabled. The last case builds a synapse
        // with an empty states list, so PlayAnim has no stage to start.
        Write($"  disabled: {string.Join(" ", synapse.states.Select(s => s.GetState()))}; no stages, PlayAnim: ");
        Synapse(0).PlayAnim();
    }

    public static void Run(int frames)
    {
        // Every call advances the engine by a fixed 1/32 s, so Run(32) is one second of game time
        // whatever the clip frame rates are.
        for (int i = 0; i < frames; i++)
            Engine.Frame(1 / 32f);
    }

    // Moves a clip a quarter into a frame, as a scrubbed timeline would, and runs one frame.
    public static void Seek(Animation animation, int frame)
    {
        animation[animation.clip.name].time = (frame + 0.25f) / animation.clip.frameRate;
        Run(1);
    }

    // Read without wrapping, so a time past the clip's end shows as a frame past its last.
    public static int FrameOf(Animation animation) => (int) (animation[animation.clip.name].time * animation.clip.frameRate);

    public static ArcRenderer Arc(Vector3 end, float arcDistPerc, int segments)
    {
        // Only the end is placed, so the start stays at the origin where new objects are created.
        var arc = Object("arc").AddComponent<ArcRenderer>();
        arc.start = Object("start").transform;
        arc.end = Object("end").transform;
        arc.end.position = end;
        arc.arcDistPerc = arcDistPerc;
        arc.segments = segments;
        return arc;
    }

    public static BloodVisibilityController Blood(params (float start, float end, bool enabled)[] marks)
    {
        // The flow clip is 30 fps over 2 s, which is 60 frames. Each mark is copied as given, and
        // three children named cell0 to cell2 become the cells.
        var blood = Object("blood").AddComponent<BloodVisibilityController>();
        blood.ownAnimation = Clip(blood.gameObject, "flow", 30, 2);
        blood.marks = marks.Select(m => new BloodVisibilityControllerMark { startTime = m.start, endTime = m.end, enabled = m.enabled }).ToList();
        Objects("cell", 3, blood.transform);
        return blood;
    }

    public static GameObject[] Cells(BloodVisibilityController blood) =>
        blood.GetComponentsInChildren<Transform>(true).Skip(1).Select(t => t.gameObject).ToArray();

    public static EarControl Ear()
    {
        var ear = Object("ear").AddComponent<EarControl>();
        // Each side gets two children, and both arrays are handed to the script as its ear parts.
        ear.leftEar = Objects("left", 2, ear.transform);
        ear.rightEar = Objects("right", 2, ear.transform);
        return ear;
    }

    // Three organs whose states the steps open; the nephron model sits inside the last one's state.
    public static LessonManagerSistemaNervoso Lesson(float totalTweenTime)
    {
        var lesson = Object("lesson").AddComponent<LessonManagerSistemaNervoso>();
        lesson.allRelevantObjects = new List<GameObject>();
        lesson.stepsSetup = new List<StepSetup>();
        // After the loop, state holds the last organ's state object, nephron_state, which is why
        // the model is parented there.
        GameObject state = null;
        foreach (var stepID in new[] { "heart", "synapse", "nephron" })
        {
            var organ = Object(stepID, lesson.transform);
            organ.AddComponent<SelectableObject>().stateObject = state = Object(stepID + "_state", organ.transform);
            lesson.allRelevantObjects.Add(organ);
            lesson.stepsSetup.Add(new StepSetup { stepID = stepID, toSelect = organ });
        }
        Object("nephron_model", state.transform).AddComponent<NefronControl>().totalTweenTime = totalTweenTime;
        return lesson;
    }

    public static GameObject[] States(UniqueLessonManager lesson) =>
        lesson.allRelevantObjects.Select(o => o.GetComponent<SelectableObject>().stateObject).ToArray();

    /// <summary>
    /// Passing true lets the model be found while its state object is inactive. With no
    /// NefronControl present, indexing [0] throws.
    /// </summary>
    public static NefronControl Nephron(UniqueLessonManager lesson) => lesson.GetComponentsInChildren<NefronControl>(true)[0];

    public static LookToParentAnimation Follow(float rate, int delay)
    {
        // The parent and child clips are both 30 fps over 2 s. Rate and delay go to the script
        // unchanged, and the script is given the parent clip.
        var parent = Object("heart");
        var child = Object("valve", parent.transform);
        Clip(child, "valve", 30, 2);
        var follow = child.AddComponent<LookToParentAnimation>();
        follow.parentAnimation = Clip(parent, "beat", 30, 2);
        follow.rate = rate;
        follow.delay = delay;
        return follow;
    }

    public static MarcadorBatimentos Heartbeat()
    {
        var parent = Object("heart");
        var marker = Object("marker", parent.transform).AddComponent<MarcadorBatimentos>();
        marker.parentAnimation = Clip(parent, "beat", 30, 6);
        marker.xpto1 = Object("xpto1", marker.transform);
        marker.xpto2 = Object("xpto2", marker.transform);
        marker.xpto3 = Object("xpto3", marker.transform);
        return marker;
    }

    // Each stage is a clip with an AnimatorControl and one part to show; only the first shows at first.
    public static SinapseControl Synapse(int stageCount)
    {
        var synapse = Object("synapse").AddComponent<SinapseControl>();
        synapse.states = new List<SinapseState>();
        for (int i = 0; i < stageCount; i++)
        {
            var stage = Object("stage" + i, synapse.transform);
            Clip(stage, "stage" + i, 30, 0.5f);
            var part = Object("part" + i, synapse.transform);
            part.SetActive(i == 0);
            synapse.states.Add(new SinapseState { objs = new[] { part }, animCtrl = stage.AddComponent<AnimatorControl>() });
        }
        return synapse;
    }

    /// <summary>
    /// Gives the index of the first stage whose part is itself active, or -1 when no part is.
    /// </summary>
    public static int Stage(SinapseControl synapse) => synapse.states.FindIndex(s => s.objs[0].activeSelf);

    static GameObject Object(string name, Transform parent = null)
    {
        // With a null parent the object stays at the scene root.
        var obj = new GameObject(name);
        obj.transform.parent = parent;
        return obj;
    }

    static GameObject[] Objects(string name, int count, Transform parent) =>
        Enumerable.Range(0, count).Select(i => Object(name + i, parent)).ToArray();

    static Animation Clip(GameObject obj, string name, float frameRate, float length)
    {
        // The clip is stored under its name, which Seek and FrameOf use as the key into the
        // Animation's states.
        var animation = obj.AddComponent<Animation>();
        animation.clip = new AnimationClip { name = name, frameRate = frameRate, length = length };
        return animation;
    }

    /// <summary>
    /// Shows up to three decimals with trailing zeros dropped, so 0.5 prints as 0.5 and 2 as 2.
    /// </summary>
    static string V(Vector3 v) => $"({v.x:0.###}, {v.y:0.###}, {v.z:0.###})";
    /// <summary>
    /// Reads activeSelf, the object's own flag, so a child of a hidden parent can still print as
    /// on.
    /// </summary>
    static string On(params GameObject[] objs) => string.Join(" ", objs.Select(o => o.activeSelf ? "on" : "off"));
}
