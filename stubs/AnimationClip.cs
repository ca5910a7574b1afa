// Stand-in for the engine's AnimationClip: Transform curves (localPosition.x/y/z and
// localEulerAngles.x/y/z), events, frame rate and looping; its length is its last key.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        internal List<Binding> bindings = new List<Binding>();

        public float frameRate { get; set; } = 60;
        public bool isLooping { get; set; }
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];

        public float length
        {
            get { return bindings.Count == 0 ? 0 : bindings.Max(b => b.curve.keys.Last().time); }
        }

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            bindings.Add(new Binding { path = relativePath, property = propertyName, curve = curve });
        }

        public void AddEvent(AnimationEvent evt)
        {
            events = events.Append(evt).ToArray();
        }

        internal class Binding
        {
            public string path;
            public string property;
            public AnimationCurve curve;

            public void Apply(Transform target, float time)
            {
                float value = curve.Evaluate(time);
                string[] parts = property.Split('.');
                Vector3 vector = parts[0] == "localPosition" ? target.localPosition : target.localRotation.eulerAngles;
                if (parts[1] == "x")
                {
                    vector.x = value;
                }
                else if (parts[1] == "y")
                {
                    vector.y = value;
                }
                else
                {
                    vector.z = value;
                }
                if (parts[0] == "localPosition")
                {
                    target.localPosition = vector;
                }
                else
                {
                    target.localRotation = Quaternion.Euler(vector);
                }
            }
        }
    }
}
