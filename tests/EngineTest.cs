using UnityEngine;
using Xunit;

/// <summary>
/// Base of the tests: a fresh engine per test, and small scene-building helpers.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
    }

    protected static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        gameObject.transform.parent = parent;
        return gameObject;
    }

    protected static T Make<T>(string name, Transform parent = null, string tag = "Untagged") where T : Component
    {
        return Make(name, parent, tag).AddComponent<T>();
    }

    protected static void Run(float seconds, float step = 0.02f)
    {
        for (float t = 0; t < seconds - 1e-4f; t += step)
        {
            Engine.Tick(step);
        }
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
    }
}
