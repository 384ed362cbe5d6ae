// A stand-in for the Unity engine: the frame loop that the host drives.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static int frameCount;
        internal static float time;

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            Call(behaviour, "Awake");
        }

        /// <summary>
        /// One frame: Start once on each new behaviour, then Update on each, then the coroutines.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.frame == frameCount || !coroutines.Contains(coroutine))
                {
                    continue;
                }
                coroutine.waited += deltaTime;
                if (coroutine.waited >= coroutine.seconds)
                {
                    coroutines.Remove(coroutine);
                    Resume(coroutine);
                }
            }
            Input.EndFrame();
        }

        /// <summary>
        /// Forgets every object, as loading a new level does.
        /// </summary>
        public static void Clear()
        {
            behaviours.Clear();
            coroutines.Clear();
        }

        internal static void Stop(Coroutine coroutine)
        {
            coroutines.Remove(coroutine);
        }

        internal static void Resume(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
                coroutine.seconds = wait == null ? 0f : wait.seconds;
                coroutine.waited = 0f;
                coroutine.frame = frameCount;
                coroutines.Add(coroutine);
            }
        }

        /// <summary>
        /// Only a parameterless method of that exact name is invoked and its return value is
        /// dropped, so a Start written as an IEnumerator never runs here, unlike Unity, which runs
        /// it as a coroutine; LateUpdate and FixedUpdate are never called.
        /// </summary>
        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, AnyInstance, null, System.Type.EmptyTypes, null);
            if (info != null)
            {
                info.Invoke(behaviour, null);
            }
        }
    }
}
