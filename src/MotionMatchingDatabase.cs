using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The motion state of every frame of every clip of an animator, with each frame's most similar
/// other frames, for MotionMatching to search.
/// </summary>
public class MotionMatchingDatabase : MonoBehaviour
{
    public class Frame
    {
        public MotionState state;
        public List<FrameId> similarFrames;
    }

    public bool rebuildDatabase;
    public int similarFramesCount = 10;
    public Dictionary<FrameId, Frame> frames = new Dictionary<FrameId, Frame>();
    private Dictionary<string, int> frameCounts = new Dictionary<string, int>();

    /// <summary>
    /// Plays every frame of every clip and records its state the way MotionMatching builds the
    /// live one: ten past and ten future body positions six frames apart.
    /// </summary>
    public void RebuildDatabase(Animator animator)
    {
        frames.Clear();
        foreach (AnimationClip clip in animator.runtimeAnimatorController.animationClips)
        {
            int frameCount = (int)(clip.length * clip.frameRate);
            frameCounts[clip.name] = frameCount;
            List<Vector3> bodyPositions = new List<Vector3>();
            List<Matrix4x4> worldToBodies = new List<Matrix4x4>();
            List<MotionState> states = new List<MotionState>();
            for (int i = 0; i < frameCount; ++i)
            {
                PlayClipFromFrame(animator, new FrameId() { stateName = clip.name, frameNumber = i });
                animator.Update(0);
                Matrix4x4 worldToBody = GetWorldToBodyTransform(animator);
                Vector3 hipPos = animator.GetBoneTransform(HumanBodyBones.Hips).position;
                MotionState state = default(MotionState);
                state.hipHeight = hipPos.y;
                state.leftFootPos = worldToBody.MultiplyPoint(animator.GetBoneTransform(HumanBodyBones.LeftFoot).position);
                state.rightFootPos = worldToBody.MultiplyPoint(animator.GetBoneTransform(HumanBodyBones.RightFoot).position);
                if (i > 0)
                {
                    state.leftFootVelocity = (state.leftFootPos - states[i - 1].leftFootPos) * clip.frameRate;
                    state.rightFootVelocity = (state.rightFootPos - states[i - 1].rightFootPos) * clip.frameRate;
                }
                states.Add(state);
                bodyPositions.Add(GetBodyPositionFromHip(hipPos));
                worldToBodies.Add(worldToBody);
            }
            for (int i = 0; i < frameCount; ++i)
            {
                MotionState state = states[i];
                state.pastPositions = new Vector3[10];
                state.futurePositions = new Vector3[10];
                for (int k = 0; k < 10; ++k)
                {
                    state.pastPositions[k] = worldToBodies[i].MultiplyPoint(bodyPositions[Mathf.Max(0, i - k * 6)]);
                    state.futurePositions[k] = worldToBodies[i].MultiplyPoint(bodyPositions[Mathf.Min(frameCount - 1, i + 1 + k * 6)]);
                }
                frames[new FrameId() { stateName = clip.name, frameNumber = i }] = new Frame() { state = state };
            }
        }
        foreach (KeyValuePair<FrameId, Frame> frame in frames)
        {
            frame.Value.similarFrames = frames.Keys.Where(id => !id.Equals(frame.Key))
                .OrderBy(id => MotionStateDistance(frame.Value.state, frames[id].state, 0.7f, 3.0f))
                .Take(similarFramesCount).ToList();
        }
    }

    public void PlayClipFromFrame(Animator animator, FrameId frame)
    {
        animator.Play(frame.stateName, 0, FrameIdToNormalizedTime(frame));
    }

    public float FrameIdToNormalizedTime(FrameId frame)
    {
        return frame.frameNumber / (float)frameCounts[frame.stateName];
    }

    /// <summary>
    /// poseVsTrajectory of the distance is the pose (feet and hip height), the rest the
    /// trajectory, whose future positions count futureWeight times the past ones.
    /// </summary>
    public static float MotionStateDistance(MotionState a, MotionState b, float poseVsTrajectory, float futureWeight)
    {
        float pose = Vector3.Distance(a.leftFootPos, b.leftFootPos) + Vector3.Distance(a.rightFootPos, b.rightFootPos)
            + Vector3.Distance(a.leftFootVelocity, b.leftFootVelocity) + Vector3.Distance(a.rightFootVelocity, b.rightFootVelocity)
            + Mathf.Abs(a.hipHeight - b.hipHeight);
        float trajectory = 0;
        for (int i = 0; i < a.pastPositions.Length; ++i)
        {
            trajectory += Vector3.Distance(a.pastPositions[i], b.pastPositions[i]);
            trajectory += futureWeight * Vector3.Distance(a.futurePositions[i], b.futurePositions[i]);
        }
        return poseVsTrajectory * pose + (1 - poseVsTrajectory) * trajectory;
    }

    /// <summary>
    /// From world space into the body's frame: origin at the hips on the ground, facing the
    /// animator object's forward on the ground plane.
    /// </summary>
    public static Matrix4x4 GetWorldToBodyTransform(Animator animator)
    {
        Vector3 bodyPos = GetBodyPositionFromHip(animator.GetBoneTransform(HumanBodyBones.Hips).position);
        Vector3 forward = animator.transform.forward;
        forward.y = 0;
        return Matrix4x4.TRS(bodyPos, Quaternion.LookRotation(forward, Vector3.up), Vector3.one).inverse;
    }

    public static Vector3 GetBodyPositionFromHip(Vector3 hipPos)
    {
        return new Vector3(hipPos.x, 0, hipPos.z);
    }
}
