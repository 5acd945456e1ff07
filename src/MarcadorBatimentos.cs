/*
 * Switches three objects according to another Animation's looped frame. Below frame 125, from 125
 * to 159, and from 160 onward, a different one of them is the only one inactive.
 */
using UnityEngine;

public class MarcadorBatimentos : MonoBehaviour {
    public float rate = 1;
    public Animation parentAnimation;

    string parentAnimationName;

    int parentFrameCount;
    public int delay;

    public GameObject xpto1;
    public GameObject xpto2;
    public GameObject xpto3;


    // Start is called before the first frame update
    void Start() {
        parentAnimationName = parentAnimation.clip.name;
        parentFrameCount =
            (int) (parentAnimation[parentAnimationName].clip.frameRate * parentAnimation[parentAnimationName].clip.length);
    }

    // Update is called once per frame
    void Update() {

        // Same wrapped-frame formula as the parent-following animation; rate multiplies the
        // result, so rate above 1 reaches the later ranges sooner.
        int currentParentFrame = (int) (rate * ((parentAnimation[parentAnimationName].time %
                                                parentAnimation[parentAnimationName].length) /
                                               parentAnimation[parentAnimationName].length *
                                               parentFrameCount));

        // Example: 200 frames, rate 1, at 70% of the clip gives frame 140, so xpto3 is off.
        if (currentParentFrame < 125) {
            xpto1.SetActive(false);
            xpto3.SetActive(true);
            xpto2.SetActive(true);
        }
        else if (currentParentFrame < 160) {
            xpto1.SetActive(true);
            xpto3.SetActive(false);
            xpto2.SetActive(true);
        }
        else {
            xpto1.SetActive(true);
            xpto3.SetActive(true);
            xpto2.SetActive(false);
        }
    }
}
