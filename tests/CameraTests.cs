using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CameraTests : EngineTest
{
    GameObject player;
    CameraMovement movement;

    void BuildFollowScene()
    {
        player = Make("Player", null, "Player");
        player.AddComponent<Renderer>();
        GameObject cam = Make("Camera", null, "MainCamera");
        cam.transform.position = new Vector3(0, 0.5f, -10);
        movement = cam.AddComponent<CameraMovement>();
        Engine.Tick(0.02f);
    }

    static GameObject Waypoints(string name, params float[] xs)
    {
        GameObject container = Make(name);
        foreach (float x in xs)
        {
            Camera waypoint = Make<Camera>("Waypoint", container.transform);
            waypoint.transform.position = new Vector3(x, 2, 0);
            waypoint.transform.rotation = Quaternion.Euler(0, x, 0);
            waypoint.fieldOfView = 20 + x;
        }
        return container;
    }

    [Fact]
    public void CameraFollowsThePlayerLeadingItsMotion()
    {
        BuildFollowScene();
        for (int i = 0; i < 300; i++)
        {
            player.transform.position += new Vector3(0.02f, 0, 0);
            Engine.Tick(0.02f);
        }
        Vector3 camera = movement.transform.position;
        Assert.InRange(camera.x - player.transform.position.x, 0.5f, 1f);
        Assert.Equal(0.5f, camera.y, 2);
        Assert.Equal(-10, camera.z, 1);

        Time.timeScale = 0;
        player.transform.position += new Vector3(5, 0, 0);
        Engine.Tick(0.02f);
        Assert.Equal(camera, movement.transform.position);
    }

    [Fact]
    public void MuralZoomGoesToTheMuralAndBack()
    {
        BuildFollowScene();
        Waypoints("MuralZoomWaypoints", 10, 30);
        movement.ZoomOnMural();
        Run(1f);
        Assert.InRange(movement.transform.position.x, 1, 29);
        Run(1.02f);
        Assert.Equal(new Vector3(30, 2, 0), movement.transform.position);
        Assert.Equal(30, movement.transform.rotation.eulerAngles.y, 2);
        Assert.Equal(50, movement.GetComponent<Camera>().fieldOfView, 2);

        movement.ZoomBackFromMural();
        Run(1.52f);
        player.transform.position = new Vector3(4, 0, 0);
        Run(3f);
        Near(new Vector3(4, 0.5f, -10.01f), movement.transform.position);
        Assert.Equal(60, movement.GetComponent<Camera>().fieldOfView, 2);
    }

    [Fact]
    public void WaypointAnimationReachesTheLastWaypointAndReturns()
    {
        BuildFollowScene();
        movement.AnimateFromCurrent(Waypoints("Path", 5, 8), 1);
        Run(1.02f);
        Assert.Equal(new Vector3(8, 2, 0), movement.transform.position);
        Assert.Equal(28, movement.GetComponent<Camera>().fieldOfView, 2);

        movement.AnimateToFollowState(0.5f);
        Run(0.52f);
        Near(new Vector3(0, 0.5f, -10.01f), movement.transform.position);
        Assert.Equal(0, movement.transform.rotation.eulerAngles.y, 2);
    }

    [Fact]
    public void ShakeJittersWithinBoundsThenPutsTheCameraBack()
    {
        CameraShake shake = Make<CameraShake>("Camera");
        shake.transform.localPosition = new Vector3(1, 2, 3);
        shake.shakeX = shake.shakeY = shake.shakeZ = 2;
        shake.screenShakeInterval = 0.1f;
        Engine.Tick(0.02f);
        shake.ShakeCam(0.5f, 0.5f);
        Engine.Tick(0.02f);
        Vector3 offset = shake.transform.localPosition - new Vector3(1, 2, 3);
        Assert.NotEqual(Vector3.zero, offset);
        foreach (float axis in new[] { offset.x, offset.y, offset.z })
        {
            Assert.InRange(axis, 0, 1);
        }
        Vector3 jitter = shake.transform.localPosition;
        Run(0.06f);
        Assert.Equal(jitter, shake.transform.localPosition);
        Run(0.2f);
        shake.ShakeCam(0.5f, 0.5f);
        Run(0.3f);
        Assert.NotEqual(new Vector3(1, 2, 3), shake.transform.localPosition);
        Run(0.3f);
        Assert.Equal(new Vector3(1, 2, 3), shake.transform.localPosition);

        shake.camShakeEnabled = false;
        shake.ShakeCam(0.5f, 0.5f);
        Engine.Tick(0.02f);
        Assert.Equal(new Vector3(1, 2, 3), shake.transform.localPosition);
    }

    [Fact]
    public void DepthTextureTurnsOnDepth()
    {
        Camera cam = Make<Camera>("Camera");
        cam.gameObject.AddComponent<DepthTexture>();
        Engine.Tick(0.02f);
        Assert.Equal(DepthTextureMode.Depth, cam.depthTextureMode);
    }

    [Fact]
    public void MusicStatesFollowTheGame()
    {
        ChangeMusicState music = Make<ChangeMusicState>("Music");
        music.SetMusicStateBattle();
        Assert.Equal("Battle", AkSoundEngine.states["Music_State"]);
        music.SetMusicStateBoss();
        Assert.Equal("Boss", AkSoundEngine.states["Music_State"]);
        Assert.Equal("Intro", AkSoundEngine.states["Boss_Phases"]);
        music.SetMusicStateSafe();
        Assert.Equal("Safe", AkSoundEngine.states["Music_State"]);
        music.SetMusicStateSafe();
        Make<ChangeMusicState>("Other").SetMusicStateSafe();
        Assert.Equal(3, AkSoundEngine.rtpcValues["Safe_Zone_Progress"]);
        music.PlayPhaseChange();
        Assert.Equal(new[] { "Play_Phase_Change" }, AkSoundEngine.postedEvents);
        SceneManager.LoadScene(0);
        Engine.Tick(0.02f);
        Make<ChangeMusicState>("Music").SetMusicStateSafe();
        Assert.Equal(1, AkSoundEngine.rtpcValues["Safe_Zone_Progress"]);
    }
}
