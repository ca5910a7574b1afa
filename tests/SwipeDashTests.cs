using UnityEngine;
using Xunit;

public class SwipeDashTests
{
    public SwipeDashTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void TestPlayerReplacesATouchedTarget()
    {
        GameObject prefab = new GameObject("Target");
        prefab.AddComponent<SwipeDashTarget>();
        GameObject player = new GameObject("Player");
        player.SetActive(false);
        player.AddComponent<SwipeDashTestPlayer>().targetPrefab = prefab;
        player.SetActive(true);
        Engine.Tick(0.02f);

        SwipeDashTarget[] targets = Object.FindObjectsOfType<SwipeDashTarget>();
        Assert.Equal(2, targets.Length);
        GameObject target = targets[1].gameObject;
        Assert.Equal(0, target.transform.position.y);
        Assert.InRange(target.transform.position.magnitude, 0.001f, 6);

        player.SendMessage("OnTriggerEnter", target.AddComponent<Collider>());
        Engine.Tick(0.02f);
        Assert.True(target == null);
        Assert.Equal(2, Object.FindObjectsOfType<SwipeDashTarget>().Length);
    }
}
