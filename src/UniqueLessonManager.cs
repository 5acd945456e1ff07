using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the lesson managers: the objects a step may open, and which object each step opens.
/// </summary>
public abstract class UniqueLessonManager : MonoBehaviour {
    public List<GameObject> allRelevantObjects;
    public List<StepSetup>  stepsSetup;

    public abstract void StepWasSelected(string stepID);
}

[System.Serializable]
public class StepSetup {
    public string     stepID;
    public GameObject toSelect;
}
