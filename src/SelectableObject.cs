using UnityEngine;

/// <summary>
/// Receives the lesson manager's OpenState and CloseState messages by showing or hiding its state object.
/// </summary>
public class SelectableObject : MonoBehaviour {
    public GameObject stateObject;

    public void OpenState() {
        stateObject.SetActive(true);
    }

    public void CloseState() {
        stateObject.SetActive(false);
    }
}
