// Stand-in for the sound engine's scripting class: no sound plays; it records what it was told
// (the events posted in order, the current state of each group, the current value of each RTPC).
using System.Collections.Generic;
using UnityEngine;

public static class AkSoundEngine
{
    public static readonly List<string> postedEvents = new List<string>();
    public static readonly Dictionary<string, string> states = new Dictionary<string, string>();
    public static readonly Dictionary<string, float> rtpcValues = new Dictionary<string, float>();

    public static uint PostEvent(string eventName, GameObject gameObject)
    {
        postedEvents.Add(eventName);
        return (uint)postedEvents.Count;
    }

    public static void SetState(string stateGroup, string state)
    {
        states[stateGroup] = state;
    }

    public static void SetRTPCValue(string name, float value)
    {
        rtpcValues[name] = value;
    }

    internal static void Clear()
    {
        postedEvents.Clear();
        states.Clear();
        rtpcValues.Clear();
    }
}
