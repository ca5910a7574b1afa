using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CutsceneTests : EngineTest
{
    Player player;
    CutSceneAnimation cutscene;
    List<string> log = new List<string>();

    CutSceneAnimation.AnimationEvent Step(string name, float time, bool onSkip = false, GameObject waypoints = null)
    {
        CutSceneAnimation.AnimationEvent step = new CutSceneAnimation.AnimationEvent { animationTime = time, executeEventsOnSkip = onSkip, cameraWaypoints = waypoints, afterEvent = new UnityEngine.Events.UnityEvent() };
        step.afterEvent.AddListener(() => log.Add(name));
        return step;
    }

    void BuildCutscene(bool animateOnStart, params CutSceneAnimation.AnimationEvent[] events)
    {
        GameObject root = Make("Scene");
        root.SetActive(false);
        Make<SpriteRenderer>("Arrow", Make("Indicators", root.transform).transform);
        GameObject ui = Make("IngameUI", root.transform, "IngameUI");
        foreach (string name in new[] { "MenuButtonGoesOnHealthUI", "Outer", "Inner", "Outer2", "Inner2" })
        {
            Make<Image>(name, ui.transform);
        }
        Make<Image>("ComboUI", Make("Secondwind", ui.transform).transform);
        Make<EventTrigger>("SkipAnimationButton", ui.transform).gameObject.SetActive(false);
        player = Make<Player>("Player", root.transform, "Player");
        player.gameObject.AddComponent<Renderer>();
        player.gameObject.AddComponent<InputJoystickDragDash>();
        GameObject cam = Make("Camera", root.transform, "MainCamera");
        cam.transform.position = new Vector3(0, 0.5f, -10);
        cam.AddComponent<CameraMovement>();
        cutscene = cam.AddComponent<CutSceneAnimation>();
        cutscene.events = events;
        cutscene.animateOnStart = animateOnStart;
        cutscene.animateToGameViewTime = 1;
        cutscene.afterCutscene.AddListener(() => log.Add("end"));
        root.SetActive(true);
        Engine.Tick(0.02f);
    }

    static float Alpha(string name)
    {
        return GameObject.Find(name).GetComponent<Image>().color.a;
    }

    /// <summary>
    /// A drag up then a release: the player moves if movement is on and dashes if dash is on.
    /// </summary>
    Vector3 Drag()
    {
        Vector3 start = player.transform.position;
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
        {
            Input.SetTouches(new Touch { phase = phase, position = new Vector2(0, phase == TouchPhase.Began ? 0 : 100) });
            Engine.Tick(0.02f);
        }
        Run(0.3f);
        return player.transform.position - start;
    }

    [Fact]
    public void CutscenePlaysItsStepsOnceAndGivesControlBack()
    {
        Make<PermanentDataContainer>("Settings").cameraShake = false;
        GameObject waypoints = Make("Path");
        Make<Camera>("Waypoint", waypoints.transform).transform.position = new Vector3(3, 3, 3);
        BuildCutscene(false, Step("first", 1, false, waypoints), Step("second", 1));
        cutscene.events[0].delayTime = 0.5f;
        cutscene.enableDashWhenFinished = false;
        cutscene.Animate();
        Assert.Equal(0, Alpha("Inner"));
        Assert.Equal(0, GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color.a);
        Assert.False(player.canMove);
        Assert.Equal(Vector3.zero, Drag());
        Run(0.72f);
        Near(new Vector3(3, 3, 3), cutscene.transform.position);
        Run(0.4f);
        Assert.Empty(log);
        Run(0.2f);
        Assert.Equal(new[] { "first" }, log);
        Run(1f);
        Assert.Equal(new[] { "first", "second", "end" }, log);
        Assert.Null(GameObject.Find("SkipAnimationButton"));
        Assert.Equal(1, Alpha("Outer2"));
        Assert.True(player.canMove);
        Run(1.5f);
        Near(new Vector3(0, 0.5f, -10.01f), cutscene.transform.position);
        Assert.Equal(0, Drag().x);
        Assert.InRange(Drag().z, 0.02f, 0.2f);

        cutscene.Animate();
        Assert.True(player.canMove);
        Assert.Equal(3, log.Count);

        Engine.Reset();
        BuildCutscene(true, Step("first", 1));
        Assert.False(player.canMove);
    }

    [Fact]
    public void HeldSkipButtonEndsTheCutscene()
    {
        BuildCutscene(false, Step("first", 1, true), Step("second", 3, true), Step("third", 1));
        cutscene.Animate();
        Run(1.9f);
        GameObject button = Utility.GetAnyObjectWithName(GameObject.Find("IngameUI"), "SkipAnimationButton");
        Assert.False(button.activeSelf);
        Run(0.2f);
        Assert.True(button.activeSelf);
        EventTrigger trigger = button.GetComponent<EventTrigger>();
        trigger.OnPointerDown(new PointerEventData(EventSystem.current));
        Engine.Tick(0.02f);
        trigger.OnPointerUp(new PointerEventData(EventSystem.current));
        Run(0.1f);
        Assert.Equal(new[] { "first" }, log);

        trigger.OnPointerDown(new PointerEventData(EventSystem.current));
        Run(0.08f);
        Assert.Equal(new[] { "first", "second", "end" }, log);
        Assert.False(button.activeSelf);
        Assert.True(player.canMove);
        Run(4f);
        Assert.Equal(3, log.Count);

        Engine.Reset();
        BuildCutscene(true, Step("short", 1));
        Run(2.2f);
        Assert.False(Utility.GetAnyObjectWithName(GameObject.Find("IngameUI"), "SkipAnimationButton").activeSelf);
    }

    [Fact]
    public void BossTriggerStartsTheCutsceneOnce()
    {
        BuildCutscene(false, Step("first", 1));
        BossIntroTrigger trigger = Make<BossIntroTrigger>("Trigger");
        trigger.bossIntroAnimation = cutscene;
        Collider playerCollider = player.gameObject.AddComponent<Collider>();
        trigger.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("Rock"));
        Assert.True(player.canMove);
        trigger.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Assert.False(player.canMove);
        Run(1.1f);
        trigger.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Assert.True(player.canMove);
        Assert.Equal(new[] { "Play_Boss_Intro_Sequence", "Play_Boss_Intro_Sequence" }, AkSoundEngine.postedEvents);
        Assert.Equal(new[] { "first", "end" }, log);
    }

    [Fact]
    public void IntroCutsceneTeasesShowsTheDashButtonAndMovesThePlayer()
    {
        GameObject ui = Make("IngameUI", null, "IngameUI");
        Image inner = Make<Image>("Inner2", ui.transform);
        inner.gameObject.AddComponent<FlashAndFade>();
        Make<Image>("Outer2", ui.transform).gameObject.AddComponent<FlashAndFade>();
        Transform target = Make("Target").transform;
        target.position = new Vector3(1, 2, 3);
        target.rotation = Quaternion.Euler(0, 90, 0);
        Player introPlayer = Make<Player>("Player");
        AnimaIntroAnimation intro = Make<AnimaIntroAnimation>("Intro");
        intro.playerTargetTranform = target;

        intro.PlayAnimaTeasingVoice();
        Assert.Equal(new[] { "Play_Anima_Lure" }, AkSoundEngine.postedEvents);
        intro.ShowDashButton();
        Run(0.98f);
        Assert.Equal(1, inner.color.a);
        Run(0.5f);
        Assert.InRange(inner.color.a, 0.4f, 0.6f);
        Run(0.7f);
        Assert.InRange(inner.color.a, 0.1f, 0.3f);
        Assert.InRange(GameObject.Find("Outer2").GetComponent<Image>().color.a, 0.1f, 0.3f);

        intro.MovePlayerToTargetPosition();
        Assert.Equal(target.position, introPlayer.transform.position);
        Assert.Equal(90, introPlayer.transform.rotation.eulerAngles.y, 3);
    }

    static Material Spirit()
    {
        GameObject spirit = Make("Spirit");
        spirit.AddComponent<AnimaBehaviour>().enabled = false;
        Make<ParticleSystem>("Particles", spirit.transform);
        return Make<Renderer>("Anima", Make("Anima_skinned", spirit.transform).transform).material;
    }

    [Fact]
    public void BossIntroUtilityDrivesDarknessSpiritAndPlacement()
    {
        WaterDarkness darkness = Make<WaterDarkness>("Darkness");
        Material darknessMaterial = darkness.gameObject.AddComponent<Renderer>().material;
        Material spirit = Spirit();
        Player introPlayer = Make<Player>("Player");
        BossIntroAnimUtility utility = Make<BossIntroAnimUtility>("Utility");
        utility.boss = Make("Boss");
        utility.playerCutscenePos = Make("CutscenePos").transform;
        utility.playerCutscenePos.position = new Vector3(4, 0, 4);
        utility.darknessHideSpeed = 1;
        Engine.Tick(0.02f);
        Assert.Equal(-0.1f, darkness.darknessRadius);
        Assert.Equal(1.6f, spirit.GetFloat("_Fill"));

        utility.FadeDarknessIn();
        Run(2f);
        Assert.Equal(0.09f, darknessMaterial.GetFloat("_Radius"));
        utility.ExplodeDarkness();
        Run(2f);
        Assert.Equal(2, darkness.darknessRadius);
        utility.HideDarkness();
        Run(0.5f);
        Assert.InRange(darknessMaterial.color.a, 0.4f, 0.6f);
        Run(0.6f);
        Assert.Equal(0, darknessMaterial.color.a);
        utility.AnimateAnimaIntoBoss();
        Assert.True(GameObject.Find("Particles").GetComponent<ParticleSystem>().isPlaying);
        Run(13f, 0.1f);
        Assert.Equal(-0.25f, spirit.GetFloat("_Fill"));

        utility.SetPlayerToCutscenePos();
        Assert.Equal(new Vector3(4, 0, 4), introPlayer.transform.position);
        utility.SetBossTransform(utility.playerCutscenePos);
        Assert.Equal(new Vector3(4, 0, 4), utility.boss.transform.position);
        utility.StartBackgroundMusicAtEnd();
        Assert.Equal("Gameplay", AkSoundEngine.states["Game_State"]);
    }

    [Fact]
    public void BossOutroUtilityBringsTheSpiritOutOfTheStaff()
    {
        Material spirit = Spirit();
        Transform bone = Make<Player>("Player").transform;
        foreach (string name in new[] { "RokokoGuy_root", "Hips", "Spine1", "Spine2", "Spine3", "Spine4", "RightShoulder", "RightArm", "RightForeArm", "RightHand", "Bamboo_Wep" })
        {
            bone = Make(name, bone).transform;
        }
        BossOutroUtility utility = Make<BossOutroUtility>("Utility");
        utility.boss = Make("Boss");
        utility.boss.AddComponent<Animator>();
        Make<ParticleSystem>("Particles", utility.boss.transform);
        Engine.Tick(0.02f);
        Assert.Equal(new[] { "Play_Boss_Outro_Sequence" }, AkSoundEngine.postedEvents);
        Assert.Equal(-0.25f, spirit.GetFloat("_Fill"));

        utility.AnimaComeOutFromStaff();
        Run(0.9f, 0.1f);
        Assert.Equal(-0.25f, spirit.GetFloat("_Fill"));
        Run(7f, 0.1f);
        Assert.Equal(1.6f, spirit.GetFloat("_Fill"));
        utility.AnimaGoInStaff();
        Run(6f, 0.1f);
        Assert.Equal(-1, spirit.GetFloat("_Fill"));

        utility.ExplodeBoss();
        Assert.True(utility.boss.GetComponent<Animator>().GetBool("Sink"));
        Assert.True(utility.boss.transform.Find("Particles").GetComponent<ParticleSystem>().isPlaying);
        utility.SetPlayerPos(bone);
        Assert.Equal(bone.position, GameObject.Find("Player").transform.position);
    }
}
