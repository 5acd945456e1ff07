// Stand-in for the Unity engine's GameObject, written from this project's callers; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class GameObject
{
    internal readonly List<Component> components = new List<Component>();
    public string name;
    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy =>
        activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
    }

    /// <summary>
    /// Unlike Unity, which calls Awake on a component as it is added, this stub never calls Awake;
    /// it calls only OnEnable, and only when the object is active in the hierarchy.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        Engine.components.Add(component);
        if (activeInHierarchy)
            Engine.Call(component, "OnEnable");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        bool wasActive = activeInHierarchy;
        activeSelf = value;
        if (wasActive != activeInHierarchy)
            Notify(value ? "OnEnable" : "OnDisable");
    }

    // Every script of this object and of its descendants that follow it into or out of the active hierarchy.
    void Notify(string message)
    {
        foreach (var script in components.OfType<MonoBehaviour>().ToArray())
            Engine.Call(script, message);
        foreach (var child in transform.children.ToArray())
            if (child.gameObject.activeSelf)
                child.gameObject.Notify(message);
    }

    public void SendMessage(string methodName, SendMessageOptions options)
    {
        bool received = false;
        foreach (var script in components.OfType<MonoBehaviour>().ToArray())
            received |= Engine.Call(script, methodName);
        if (!received && options == SendMessageOptions.RequireReceiver)
            Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
    }
}
