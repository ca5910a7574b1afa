using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpiritTests : EngineTest
{
    AnimaBehaviour spirit;

    void BuildSpirit(params Vector3[] points)
    {
        GameObject root = Make("Spirit");
        root.SetActive(false);
        FieldOfView view = root.AddComponent<FieldOfView>();
        view.viewRadius = 20;
        view.viewAngle = 360;
        spirit = root.AddComponent<AnimaBehaviour>();
        spirit.speed = 1;
        spirit.moveAlongPath = true;
        foreach (Vector3 point in points)
        {
            spirit.pathObjects.Add(Make("Point"));
            spirit.pathObjects[spirit.pathObjects.Count - 1].transform.position = point;
            spirit.pathDirections.Add(Vector3.zero);
        }
        AnimationClip idle = new AnimationClip { name = "mc-anima-idle" };
        Make<Animator>("Model", root.transform).runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { idle } };
        spirit.animaRenderer = root.AddComponent<Renderer>();
        spirit.teleportPoint = Make("Teleport");
        spirit.teleportPoint.transform.position = new Vector3(0, 0, 9);
        root.SetActive(true);
    }

    [Fact]
    public void SpiritFleesAlongThePathAwayFromThePlayer()
    {
        Make("Player", null, "Player").transform.position = new Vector3(-2, 0, 0);
        BuildSpirit(new Vector3(-3, 0, 0), new Vector3(0, 0, 3), new Vector3(3, 0, 0), new Vector3(0, 0, -3));
        Run(1f);
        Near(new Vector3(1, 0, 0), spirit.transform.position);
        Run(1.96f);
        Near(new Vector3(2.96f, 0, 0), spirit.transform.position);
        Run(1.04f);
        Assert.True(spirit.transform.position.z > 0.6f);
        Assert.True(spirit.transform.position.x < 2.4f);
    }

    [Fact]
    public void SpareDirectionsAreNeverPicked()
    {
        Make("Player", null, "Player").transform.position = new Vector3(2, 0, 0);
        BuildSpirit(new Vector3(3, 0, 0));
        spirit.pathDirections.Add(Vector3.zero);
        Run(1f);
        Near(new Vector3(1, 0, 0), spirit.transform.position);
    }

    [Fact]
    public void SpiritIdlesAndLuresEveryThreeToFourSeconds()
    {
        BuildSpirit();
        spirit.moveAlongPath = false;
        Engine.Tick(0.02f);
        Assert.Equal(Animator.StringToHash("mc-anima-idle"), spirit.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).fullPathHash);
        Run(2.9f);
        Assert.Empty(AkSoundEngine.postedEvents);
        Run(1.2f);
        Assert.Equal(new[] { "Play_Anima_Lure" }, AkSoundEngine.postedEvents);
        Run(4f);
        Assert.Equal(2, AkSoundEngine.postedEvents.Count);
    }

    [Fact]
    public void TeleportFadesOutMovesAndFadesIn()
    {
        BuildSpirit();
        spirit.moveAlongPath = false;
        Engine.Tick(0.02f);
        spirit.startTeleportation();
        Assert.Equal(new[] { "Play_Anima_Disappear" }, AkSoundEngine.postedEvents);
        Run(1f);
        Assert.Equal(1, spirit.animaRenderer.material.GetFloat("_Fill"), 1);
        Assert.Equal(Vector3.zero, spirit.transform.position);
        Run(1.1f);
        Assert.Equal(new Vector3(0, 0, 9), spirit.transform.position);
        Run(1.5f);
        Assert.Equal(1.6f, spirit.animaRenderer.material.GetFloat("_Fill"), 1);
        Run(1.6f);
        Assert.Equal(3, spirit.animaRenderer.material.GetFloat("_Fill"), 1);
    }

    [Fact]
    public void MakeSpawnPointsFillsThePath()
    {
        AnimaBehaviour editor = Make<AnimaBehaviour>("Spirit");
        editor.pathObjects.AddRange(new GameObject[3]);
        editor.MakeSpawnPoints();
        Transform container = editor.transform.Find("pathObjectsContainer");
        Assert.Equal(4, container.childCount);
        for (int i = 0; i < 3; i++)
        {
            Assert.Same(container.GetChild(i).gameObject, editor.pathObjects[i]);
        }
        Assert.Same(container.Find("teleportPoint").gameObject, editor.teleportPoint);
    }

    [Fact]
    public void SpaceLobsAMeteorAtTheDropZone()
    {
        GameObject meteor = Make("Meteor");
        meteor.AddComponent<MeteorDescent>();
        GameObject zone = Make("Zone");
        zone.AddComponent<Renderer>();
        GameObject lobberObject = Make("Lobber");
        lobberObject.SetActive(false);
        lobberObject.transform.position = new Vector3(1, 3, 0);
        MeteorLobber lobber = lobberObject.AddComponent<MeteorLobber>();
        lobber.meteor = meteor;
        lobber.dropZone = zone;
        lobber.dist = 5;
        lobber.alertDist = 4;
        lobber.startColor = new Color(1, 0, 0);
        lobber.endColor = new Color(0, 0, 1);
        lobberObject.SetActive(true);
        Material reticle = lobber.dropZone.GetComponent<Renderer>().material;

        Input.SetKey(KeyCode.Space, true);
        Engine.Tick(0.02f);
        Assert.True(lobber.dropZone.activeSelf && lobber.meteor.activeSelf);
        Assert.Equal(new Vector3(1, 0, 5), lobber.dropZone.transform.position);
        Near(new Vector3(1, 10, 5), lobber.meteor.transform.position);
        Assert.Equal(lobber.startColor, reticle.color);
        List<float> heights = new List<float>();
        for (int i = 0; i < 3; i++)
        {
            heights.Add(lobber.meteor.transform.position.y);
            Engine.Tick(0.02f);
        }
        Assert.True(heights[0] - heights[1] < heights[1] - heights[2]);

        lobber.meteor.GetComponent<MeteorDescent>().enabled = false;
        foreach (float height in new[] { 3, 0.5f, -0.05f })
        {
            lobber.meteor.transform.position = new Vector3(1, height, 5);
            Engine.Tick(0.02f);
        }
        Assert.False(lobber.dropZone.activeSelf || lobber.meteor.activeSelf);
        lobber.ReticleColor();
        Assert.Equal(Color.white, reticle.color);
        lobber.meteor.transform.position = new Vector3(1, 3, 5);
        lobber.ReticleColor();
        Assert.Equal(Color.Lerp(lobber.startColor, lobber.endColor, 0.25f), reticle.color);
    }
}
