// Stand-in for the Unity engine's Time and Debug, written from this project's callers; not Unity's code.
namespace UnityEngine;

public static class Time
{
    public static float time { get; internal set; }
    public static float deltaTime { get; internal set; }
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}
