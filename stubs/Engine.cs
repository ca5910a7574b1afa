// Stand-in for the engine's player loop: the host calls Tick and Reset; the rest is the engine's
// own order (Awake, OnEnable, Start, FixedUpdate, Update, coroutines, animation, LateUpdate,
// destruction, scene loads), run on the objects that exist.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static int frameCount;
        static float fixedTimeLeft;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Runs one frame of the given real length.
        /// </summary>
        public static void Tick(float seconds)
        {
            frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.unscaledTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (MonoBehaviour script in Running<MonoBehaviour>())
            {
                if (!script.started && IsRunning(script))
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }

            float frameDelta = Time.deltaTime;
            fixedTimeLeft += frameDelta;
            while (fixedTimeLeft >= Time.fixedDeltaTime)
            {
                fixedTimeLeft -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                SendToRunning("FixedUpdate");
            }
            Time.deltaTime = frameDelta;

            SendToRunning("Update");

            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.done && coroutine.Ready())
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);

            foreach (Animator animator in Running<Animator>())
            {
                animator.Update(Time.deltaTime);
            }
            foreach (ParticleSystem system in Running<ParticleSystem>())
            {
                system.Simulate(Time.deltaTime);
            }

            SendToRunning("LateUpdate");

            foreach (Object target in destroyQueue.ToArray())
            {
                DestroyNow(target);
            }
            destroyQueue.Clear();
            SceneManagement.SceneManager.LoadRequested();
            Input.EndFrame();
        }

        /// <summary>
        /// Destroys every object and clears time, input, scenes, PlayerPrefs and the sound records.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.transform.parent == null)
                {
                    DestroyNow(gameObject);
                }
            }
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            frameCount = 0;
            fixedTimeLeft = 0;
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = 0;
            Time.timeScale = 1;
            Input.Clear();
            SceneManagement.SceneManager.SetBuildScenes();
            PlayerPrefs.DeleteAll();
            AkSoundEngine.Clear();
        }

        static void SendToRunning(string message)
        {
            foreach (MonoBehaviour script in Running<MonoBehaviour>())
            {
                if (IsRunning(script))
                {
                    Send(script, message);
                }
            }
        }

        static List<T> Running<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    found.AddRange(gameObject.components.OfType<T>().Where(IsRunning));
                }
            }
            return found;
        }

        static bool IsRunning(Component component)
        {
            return component != null && component.gameObject.activeInHierarchy && (!(component is Behaviour behaviour) || behaviour.enabled);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>
        /// Calls a script's message method by name, with the argument where the method takes one.
        /// </summary>
        internal static object Send(Component component, string name, params object[] args)
        {
            MethodInfo method = FindMethod(component.GetType(), name);
            if (method == null || (method.GetParameters().Length == 1 && args.Length == 0))
            {
                return null;
            }
            try
            {
                return method.Invoke(component, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Awake (once) and OnEnable for the components of an object that has become active, then
        /// for its active children.
        /// </summary>
        internal static void Activate(GameObject gameObject)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                Wake(component);
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Wake(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Send(component, "Awake");
            }
            if (component is Behaviour behaviour && behaviour.enabled && component.gameObject.activeInHierarchy)
            {
                Send(component, "OnEnable");
            }
        }

        internal static void Deactivate(GameObject gameObject)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is Behaviour behaviour && behaviour.enabled && component.awoken)
                {
                    Send(component, "OnDisable");
                }
            }
            coroutines.ForEach(c => c.done |= c.owner.gameObject == gameObject);
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        internal static void DestroyNow(Object target)
        {
            if (target == null)
            {
                return;
            }
            if (target is GameObject gameObject)
            {
                if (gameObject.activeInHierarchy)
                {
                    Deactivate(gameObject);
                }
                gameObject.active = false;
                gameObject.transform.parent = null;
                foreach (Transform child in gameObject.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component component in gameObject.components.ToArray())
                {
                    DestroyNow(component);
                }
                objects.Remove(gameObject);
                gameObject.destroyed = true;
                return;
            }
            Component destroyedComponent = (Component)target;
            if (destroyedComponent is Behaviour behaviour && behaviour.enabled && destroyedComponent.awoken && destroyedComponent.gameObject.activeInHierarchy)
            {
                Send(destroyedComponent, "OnDisable");
            }
            if (destroyedComponent.awoken)
            {
                Send(destroyedComponent, "OnDestroy");
            }
            coroutines.ForEach(c => c.done |= c.owner == destroyedComponent);
            if (!(destroyedComponent is Transform))
            {
                destroyedComponent.gameObject.components.Remove(destroyedComponent);
            }
            destroyedComponent.destroyed = true;
        }
    }
}
