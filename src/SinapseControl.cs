/*
 * Cycles through stages, each an AnimatorControl clip plus objects to show. PlayAnim sets every
 * clip to play once and restarts the current stage. While playing, Update moves on to the next
 * stage, wrapping to the first, once the flagged current clip reports its full time. StopAnim
 * halts advancing, and disabling clears all stage flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class SinapseControl : MonoBehaviour
{
    public List<SinapseState> states;
    bool playing;
    int currState;

    void Start()
    {
        // This is the only reset of currState, so a later PlayAnim resumes at the last stage
        // reached.
        currState = 0;
    }

    void OnDisable()
    {
        for(int i = 0; i < states.Count; i++)
        {
            states[i].SetState(false);
        }
        playing = false;
    }
    
    public void PlayAnim()
    {
        if(states.Count == 0) {
            Debug.Log("No Animations to play");
            return;
        }
        
        // Clip 0 and the current stage play from their start while the rest are parked at their end.
        states[0].animCtrl.GetComponent<Animation>().wrapMode = WrapMode.Once;
        states[0].animCtrl.PlayAnimationAtNormalizedTime(0.0f);
        
        for(int i = 1; i < states.Count; i++) {
            states[i].animCtrl.GetComponent<Animation>().wrapMode = WrapMode.Once;
            states[i].animCtrl.PlayAnimationAtNormalizedTime(1.0f);
        }
        states[currState].animCtrl.PlayAnimationAtNormalizedTime(0.0f);


        playing = true;

        // Flagging the stage is what lets Update test its clip for completion.
        states[currState].SetState(true);
    }
    
    public void StopAnim()
    {
        playing = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The advance needs the current time to equal the total time exactly, not just pass it.
        if (playing && states[currState].GetState()
                       && states[currState].animCtrl.GetCurrentAnimationTime() ==
                       states[currState].animCtrl.GetTotalAnimationTime()) {
            foreach (GameObject obj in states[currState].objs)
                obj.SetActive(false);

            currState++;
            // Example: with 3 stages, stage 2 advances to 3, which wraps to 0.
            currState %= states.Count;

            states[currState].animCtrl.PlayAnimationAtNormalizedTime(0.0f);

            foreach (GameObject obj in states[currState].objs)
                obj.SetActive(true);

            states[currState].SetState(true);
        }
    }
}

[System.Serializable]
public class SinapseState
{
    public GameObject[] objs;
    public AnimatorControl animCtrl;
    /// <summary>
    /// Set true by PlayAnim and Update, and false for all stages by OnDisable.
    /// </summary>
    bool state;

    public void SetState(bool set) { state = set; }
    public bool GetState() { return state; }
}
