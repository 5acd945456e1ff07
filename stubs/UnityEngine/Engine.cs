// Stand-in for the Unity engine: its frame loop, not Unity's API; time is simulated, never read from the clock.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    internal static readonly List<Component> components = new List<Component>();
    static readonly HashSet<Component> started = new HashSet<Component>();

    // Advances Time, starts what has not started, updates what is active, then advances the animations.
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (var component in components.ToArray())
            if (component.gameObject.activeInHierarchy && started.Add(component))
                Call(component, "Start");
        foreach (var component in components.ToArray())
            if (component.gameObject.activeInHierarchy && started.Contains(component))
                Call(component, "Update");
        foreach (var animation in components.OfType<Animation>().ToArray())
            if (animation.gameObject.activeInHierarchy)
                animation.Advance(deltaTime);
    }

    // Calls a script's method by name, whatever its access, as Unity does; false when it has none.
    internal static bool Call(Component component, string method)
    {
        var found = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        found?.Invoke(component, null);
        return found != null;
    }
}
