using UnityEngine;
using Xunit;

public class SwipeDashTests : EngineTest
{
    GameObject player;

    public SwipeDashTests()
    {
        player = Make("Player");
    }

    void Touch(TouchPhase phase, float x, float y)
    {
        Input.SetTouches(new Touch { phase = phase, position = new Vector2(x, y) });
        Engine.Tick(0.02f);
    }

    float Heading()
    {
        return player.transform.rotation.eulerAngles.y;
    }

    [Fact]
    public void TestPlayerReplacesATouchedTarget()
    {
        GameObject prefab = Make("Target");
        prefab.AddComponent<SwipeDashTarget>();
        player.SetActive(false);
        player.AddComponent<SwipeDashTestPlayer>().targetPrefab = prefab;
        player.SetActive(true);
        Engine.Tick(0.02f);

        SwipeDashTarget[] targets = Object.FindObjectsOfType<SwipeDashTarget>();
        Assert.Equal(2, targets.Length);
        GameObject target = targets[1].gameObject;
        Assert.Equal(0, target.transform.position.y);
        Assert.Equal(6, target.transform.position.magnitude, 3);

        player.SendMessage("OnTriggerEnter", target.AddComponent<Collider>());
        Engine.Tick(0.02f);
        Assert.True(target == null);
        Assert.Equal(2, Object.FindObjectsOfType<SwipeDashTarget>().Length);
    }

    [Fact]
    public void LengthDashesOncePerTouchWhenTheSwipeIsLongEnough()
    {
        player.AddComponent<SwipeDashLength>();
        Touch(TouchPhase.Began, 100, 100);
        Touch(TouchPhase.Moved, 130, 100);
        Assert.Equal(Vector3.zero, player.transform.position);
        Touch(TouchPhase.Moved, 160, 100);
        Assert.Equal(90, Heading(), 3);
        Touch(TouchPhase.Ended, 100, 200);
        Assert.Equal(90, Heading(), 3);
        Near(new Vector3(0.88f, 0, 0), player.transform.position);
        Run(0.14f);
        Near(new Vector3(3.96f, 0, 0), player.transform.position);
        Run(2f);
        float x = player.transform.position.x;
        Engine.Tick(0.02f);
        Assert.InRange(player.transform.position.x - x, 0, 0.01f);

        Touch(TouchPhase.Began, 500, 500);
        Assert.Equal(90, Heading(), 3);
        Touch(TouchPhase.Ended, 500, 510);
        Assert.Equal(0, Heading(), 3);
    }

    [Fact]
    public void TimeDashesOnReleaseOrOnceTheSwipeTimeIsUp()
    {
        player.AddComponent<SwipeDashTime>();
        Engine.Tick(0.02f);
        Touch(TouchPhase.Began, 0, 0);
        Touch(TouchPhase.Moved, 0, -50);
        Touch(TouchPhase.Stationary, 0, -50);
        Assert.Equal(Vector3.zero, player.transform.position);
        Run(0.1f);
        Assert.Equal(180, Heading(), 3);
        Assert.True(player.transform.position.z < 0);

        Touch(TouchPhase.Began, 0, 0);
        Touch(TouchPhase.Ended, -50, 0);
        Assert.Equal(270, Heading(), 3);
        float z = player.transform.position.z;
        Touch(TouchPhase.Began, 50, 0);
        Run(0.2f);
        Assert.Equal(z, player.transform.position.z);
    }

    [Fact]
    public void TouchEndDashesOnEachReleaseOnly()
    {
        player.AddComponent<SwipeDashTouchEnd>();
        Touch(TouchPhase.Began, 0, 0);
        Touch(TouchPhase.Moved, 50, 0);
        Assert.Equal(Vector3.zero, player.transform.position);
        Touch(TouchPhase.Ended, 50, 0);
        Assert.Equal(90, Heading(), 3);
        Touch(TouchPhase.Began, 0, 0);
        Touch(TouchPhase.Ended, 0, 50);
        Assert.Equal(0, Heading(), 3);
        Run(0.1f);
        Assert.Equal(0, Heading(), 3);
    }
}
