using UnityEngine;
using UnityEngine.UI;

// Pra rodar esse script tem que ter um objeto Pai com esse script
// E se queres ter transição, tem que ter um objeto Filho com o modelo
public class NefronControl : MonoBehaviour {

    Vector3 fullScale;

    // Se não for zero, queres que transite entre on e off
    public float totalTweenTime;
    float t;
    float lastDisableTime = -1;

    /// <summary>
    /// A re-enable within 0.1 s of a disable, or any with no tween time, jumps straight to full scale;
    /// a later one grows from zero again.
    /// </summary>
    void OnEnable() {
        Debug.Log("Timer is " + (Time.time - lastDisableTime));
        if(totalTweenTime > 0 && Time.time - lastDisableTime > 0.1f) {
            t = 0;
        }
        else {
            t = totalTweenTime;
            transform.localScale = fullScale;
        }
    }

    void OnDisable() {
        transform.localScale = Vector3.zero;
        Debug.Log("Setting off, time is " + Time.time);
        lastDisableTime = Time.time;
    }

    // Start is called before the first frame update
    void Start() {
        // Start hides the parent, so OnDisable runs here and records the time used above.
        fullScale = Vector3.one * 3.828073f;
        transform.parent.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
        if(t < totalTweenTime) {
            // Grows linearly, e.g. halfway through the tween the scale is half of fullScale; with
            // totalTweenTime zero this never runs.
            t += Time.deltaTime;
            transform.localScale = fullScale * System.Math.Min(t / totalTweenTime, 1f);
        }
    }
}
