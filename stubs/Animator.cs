// Stand-in for the engine's Animator. Its controller holds clips, and a clip's name is its state
// name. Each frame the playing state's time moves by deltaTime x speed; the clip's curves are
// applied to the transforms at their paths below the Animator, and the animation events passed
// are sent to the scripts on the Animator's object. Bones are the descendants named as the bone.
// There is no root motion: deltaPosition and deltaRotation stay zero and identity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        AnimationClip clip;
        float time;
        HashSet<string> triggers = new HashSet<string>();

        public float speed { get; set; } = 1;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        public Vector3 deltaPosition { get { return Vector3.zero; } }
        public Quaternion deltaRotation { get { return Quaternion.identity; } }

        public static int StringToHash(string name)
        {
            uint hash = 2166136261;
            foreach (char c in name)
            {
                hash = (hash ^ c) * 16777619;
            }
            return (int)hash;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            Play(StringToHash(stateName), layer, normalizedTime);
        }

        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            clip = runtimeAnimatorController.animationClips.First(c => StringToHash(c.name) == stateNameHash);
            time = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime * clip.length;
        }

        public void Update(float deltaTime)
        {
            if (clip == null)
            {
                return;
            }
            float previous = time;
            time += deltaTime * speed;
            float length = clip.length;
            foreach (AnimationEvent animationEvent in clip.events)
            {
                float eventTime = animationEvent.time;
                if (clip.isLooping && length > 0)
                {
                    eventTime += length * Mathf.FloorToInt(previous / length);
                    eventTime += eventTime <= previous ? length : 0;
                }
                if (previous < eventTime && eventTime <= time)
                {
                    gameObject.SendMessage(animationEvent.functionName, animationEvent.intParameter);
                }
            }
            float clipTime = clip.isLooping && length > 0 ? time % length : Mathf.Min(time, length);
            foreach (AnimationClip.Binding binding in clip.bindings)
            {
                Transform target = transform;
                foreach (string part in binding.path.Split('/').Where(p => p != ""))
                {
                    target = target?.Find(part);
                }
                if (target != null)
                {
                    binding.Apply(target, clipTime);
                }
            }
        }

        public Transform GetBoneTransform(HumanBodyBones humanBoneId)
        {
            return GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t != transform && t.name == humanBoneId.ToString());
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo
            {
                fullPathHash = clip == null ? 0 : StringToHash(clip.name),
                normalizedTime = clip == null || clip.length == 0 ? 0 : time / clip.length
            };
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public bool GetBool(string name)
        {
            return triggers.Contains(name);
        }
    }
}
