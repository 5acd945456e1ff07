/*
 * Slaves this object's own clip to another Animation's playback. Each frame it reads the parent
 * clip's looped frame, scaled by rate, then seeks the own clip to that frame plus delay, wrapped
 * to its own frame count.
 */
using UnityEngine;

public class LookToParentAnimation : MonoBehaviour {
    public float    rate = 1;
    public Animation parentAnimation;

    string animationName;
    string parentAnimationName;

    int    frameCount;
    int    parentFrameCount;
    public int delay;

    // Start is called before the first frame update
    void Start() {
        animationName = GetComponent<Animation>().clip.name;
        frameCount    = (int) (GetComponent<Animation>()[animationName].clip.frameRate *
                               GetComponent<Animation>()[animationName].clip.length);

        parentAnimationName = parentAnimation.clip.name;
        parentFrameCount    = (int) (parentAnimation[parentAnimationName].clip.frameRate *
                                     parentAnimation[parentAnimationName].clip.length);

        // The clip is started once here, since Update only moves its time.
        GetComponent<Animation>().Play();
    }

    // Update is called once per frame
    void Update() {
        // Rate scales the frame after wrapping, so rate 2 can yield indices near twice
        // parentFrameCount; the modulo below wraps them.
        var currentParentFrame = (int) (rate * ((parentAnimation[parentAnimationName].time %
                                                parentAnimation[parentAnimationName].length) /
                                               parentAnimation[parentAnimationName].length *
                                               parentFrameCount));
        // Example: frameCount 60, length 2 s, parent frame 55, delay 10 gives (65 % 60) / 60 * 2 ≈
        // 0.17 s.
        GetComponent<Animation>()[animationName].time =
            (float) ((currentParentFrame + delay) % frameCount) / frameCount *
            GetComponent<Animation>()[animationName].length;
    }
}
