using UnityEngine;
using Xunit;

public class MotionMatchingTests : EngineTest
{
    static AnimationCurve Swing(float from, float to)
    {
        return new AnimationCurve(new Keyframe(0, from), new Keyframe(0.5f, to), new Keyframe(1, from));
    }

    static AnimationClip Walk(string name, float sway)
    {
        AnimationClip clip = new AnimationClip { name = name, frameRate = 30, isLooping = true };
        clip.SetCurve("Hips", typeof(Transform), "localPosition.z", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));
        clip.SetCurve("Hips/LeftFoot", typeof(Transform), "localPosition.z", Swing(0.3f, -0.3f));
        clip.SetCurve("Hips/RightFoot", typeof(Transform), "localPosition.z", Swing(-0.3f, 0.3f));
        clip.SetCurve("Hips/Spine", typeof(Transform), "localEulerAngles.y", Swing(-sway, sway));
        return clip;
    }

    static MotionMatching Character(float x)
    {
        GameObject character = Make("Character");
        character.SetActive(false);
        character.transform.position = new Vector3(x, 0, 0);
        AnimationClip[] clips = { Walk("Walk", 10), Walk("Sway", 30) };
        foreach (string name in new[] { "Playback0", "Playback1", "Mesh" })
        {
            Animator animator = Make<Animator>(name, character.transform);
            Transform hips = Make("Hips", animator.transform).transform;
            hips.localPosition = new Vector3(0, name == "Mesh" ? 0 : 1, 0);
            foreach (string bone in new[] { "LeftFoot", "RightFoot", "Spine" })
            {
                Make(bone, hips);
            }
            animator.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = clips };
        }
        character.transform.Find("Mesh").gameObject.AddComponent<Renderer>();
        MotionMatching motion = character.AddComponent<MotionMatching>();
        character.SetActive(true);
        return motion;
    }

    static int State(MotionMatching motion, string animator)
    {
        return motion.transform.Find(animator).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).fullPathHash;
    }

    [Fact]
    public void NearestCharacterMatchesItsMotionToTheTargetVelocity()
    {
        Make<Player>("Player");
        Make<MotionMatchingDatabase>("Database").rebuildDatabase = true;
        MotionMatching near = Character(0);
        MotionMatching far = Character(50);
        near.targetVelocity = far.targetVelocity = new Vector3(1, 0, 1);
        Transform meshHips = near.transform.Find("Mesh").Find("Hips");
        Run(1f, 1 / 60f);
        float sway = meshHips.Find("Spine").localRotation.eulerAngles.y;
        Run(2f, 1 / 60f);

        Assert.True(near.transform.position.x > 0.05f && near.transform.position.z > 0.05f);
        Assert.InRange(near.transform.rotation.eulerAngles.y, 1, 45);
        Assert.Equal(1, meshHips.localPosition.y, 3);
        Assert.NotEqual(sway, meshHips.Find("Spine").localRotation.eulerAngles.y);
        Assert.NotEqual(0, State(near, "Playback1"));
        Assert.Equal(0, State(far, "Playback1"));
    }
}
