// Stand-in for the Unity engine's Animation, written from this project's callers; not Unity's code.
namespace UnityEngine;

public enum WrapMode { Default, Once, Loop }

public class AnimationClip
{
    public string name;
    public float frameRate;
    public float length;
}

public class AnimationState
{
    public AnimationClip clip;
    public float time;
    public float length => clip.length;
    internal bool playing;
}

public class Animation : Component
{
    AnimationState state;
    public WrapMode wrapMode;

    public AnimationClip clip
    {
        get => state.clip;
        set => state = new AnimationState { clip = value };
    }

    public AnimationState this[string name] => name == state.clip.name ? state : null;

    public void Play() => state.playing = true;

    // Plays when its object starts, as Unity's "Play Automatically" does.
    void Start() => Play();

    // Once holds the clip at exactly its end and stops it; any other mode lets time run on.
    internal void Advance(float deltaTime)
    {
        if (!state.playing)
            return;
        state.time += deltaTime;
        if (wrapMode == WrapMode.Once && state.time >= state.length)
        {
            state.time = state.length;
            state.playing = false;
        }
    }
}
