using UnityEngine;

public class EarControl : MonoBehaviour {
    public GameObject[] leftEar;
    public GameObject[] rightEar;
    public GameObject[] middleEar;

    public SelectableObject[] middleEarObjects;

    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Both take one of the arrays above; a null entry throws and stops the rest of the loop.
    /// </summary>
    public void HideEar(GameObject[] ear) {
        foreach (var t in ear)
            t.SetActive(false);
    }

    public void ShowEar(GameObject[] ear) {
        foreach (var t in ear)
            t.SetActive(true);
    }
}
