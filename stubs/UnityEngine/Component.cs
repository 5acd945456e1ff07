// Stand-in for the Unity engine's components, written from this project's callers; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    // This object's components of type T, then those of every descendant; the callers include inactive ones.
    public T[] GetComponentsInChildren<T>(bool includeInactive) =>
        Descendants(transform).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

    static IEnumerable<Transform> Descendants(Transform t) => t.children.SelectMany(Descendants).Prepend(t);
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    Transform parentTransform;
    public Vector3 position;
    public Vector3 up = new Vector3(0, 1, 0);
    public Vector3 localScale = Vector3.one;

    public Transform parent
    {
        get => parentTransform;
        set
        {
            parentTransform = value;
            value?.children.Add(this);
        }
    }
}

public class Material { }

public class LineRenderer : Component
{
    Vector3[] positions = new Vector3[0];
    public Material material;
    public int positionCount => positions.Length;

    // Only Unity's renderer reads widths.
    public void SetWidth(float start, float end) { }

    public void SetVertexCount(int count) => Array.Resize(ref positions, count);
    public void SetPosition(int index, Vector3 position) => positions[index] = position;
    public Vector3 GetPosition(int index) => positions[index];
}
