using UnityEngine;

/// <summary>
/// Plays the clip of the Animation beside it from a fraction of its length, and tells where it is.
/// </summary>
public class AnimatorControl : MonoBehaviour {
    public void PlayAnimationAtNormalizedTime(float normalizedTime) {
        var state = CurrentState();
        state.time = normalizedTime * state.length;
        GetComponent<Animation>().Play();
    }

    public float GetCurrentAnimationTime() {
        return CurrentState().time;
    }

    public float GetTotalAnimationTime() {
        return CurrentState().length;
    }

    AnimationState CurrentState() {
        var animation = GetComponent<Animation>();
        return animation[animation.clip.name];
    }
}
