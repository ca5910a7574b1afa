// Stand-in for the engine's base object: names, Instantiate, Destroy at the end of the frame,
// FindObjectOfType(s), DontDestroyOnLoad, and == null being true for a destroyed object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Engine.destroyQueue.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// Copies the object's hierarchy and its components' field values (references into the
        /// copied hierarchy point at the copies), then activates the copy if the original was active.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = (GameObject)(Object)original;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, null, copies);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        if (value is Material material)
                        {
                            value = new Material(material);
                        }
                        else if (value is Object reference && copies.ContainsKey(reference))
                        {
                            value = copies[reference];
                        }
                        field.SetValue(pair.Value, value);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (source.activeSelf)
            {
                copy.SetActive(true);
            }
            return (T)(Object)copy;
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name);
            copy.active = parent != null && source.activeSelf;
            copy.tag = source.tag;
            if (source.transform is RectTransform rect)
            {
                copy.AddComponent<RectTransform>().sizeDelta = rect.sizeDelta;
            }
            copy.transform.parent = parent;
            foreach (Component component in source.components)
            {
                Component componentCopy = component is Transform ? copy.transform : (Component)Activator.CreateInstance(component.GetType(), true);
                componentCopy.gameObject = copy;
                if (!(component is Transform))
                {
                    copy.components.Add(componentCopy);
                }
                copies[component] = componentCopy;
            }
            copies[source] = copy;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Transform child in source.transform.children)
            {
                CopyHierarchy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }
    }
}
