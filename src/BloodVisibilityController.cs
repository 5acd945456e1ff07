/*
 * Shows or hides every descendant of this object, except any named like the object itself,
 * according to which frame-range mark the looping clip's current frame falls into, rechecked on
 * every frame.
 */
using System.Collections.Generic;
using UnityEngine;


public class BloodVisibilityController : MonoBehaviour {
    public Animation ownAnimation;

    string animationName;
    int     frameCount;

    public List<BloodVisibilityControllerMark> marks;
    BloodVisibilityControllerMark              currentMark;

    void Start() {
        animationName = ownAnimation.clip.name;
        // Example: a 30 fps clip lasting 2 s gives 60 frames, so 2.5 s of playback maps to frame
        // (0.5 / 2) * 60 = 15.
        frameCount    = (int) (ownAnimation[animationName].clip.frameRate * ownAnimation[animationName].clip.length);
    }

    void Update() {
        var currentFrame =
            (int) ((ownAnimation[animationName].time % ownAnimation[animationName].length) /
                   ownAnimation[animationName].length * frameCount);

        // Marks are compared in frames, not seconds; the first mark containing the frame wins, and
        // with no match the children keep their current state.
        foreach (var mark in marks)
            if (currentFrame >= mark.startTime && currentFrame < mark.endTime) {
                currentMark = mark;
                break;
            }

        if (currentMark != null)
            foreach (Transform t in GetComponentsInChildren<Transform>(true))
                if (t.name != name)
                    t.gameObject.SetActive(currentMark.enabled);

        currentMark = null;
    }
}

[System.Serializable]
public class BloodVisibilityControllerMark {
    public float startTime;
    public float endTime;
    public bool  enabled;
}
