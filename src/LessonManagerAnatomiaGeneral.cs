/*
 * Step selection first sends CloseState to every relevant object, then opens only the chosen
 * step's target.
 */
using UnityEngine;

public class LessonManagerAnatomiaGeneral : UniqueLessonManager {
    public override void StepWasSelected(string stepID) {
        // Special case : turns off all relevant objects
        foreach (var obj in allRelevantObjects)
            obj.SendMessage("CloseState", SendMessageOptions.DontRequireReceiver);

        // Each matching setup gets OpenState, and RequireReceiver makes Unity log an error if
        // nothing handles it.
        foreach (var stepSetup in stepsSetup)
            if (stepSetup.stepID == stepID)
                stepSetup.toSelect.SendMessage("OpenState", SendMessageOptions.RequireReceiver);
    }
}
