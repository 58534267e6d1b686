// Stand-in for the Unity engine's player loop, driven by the host program: scene boot (Awake),
// frames (Start, Update, coroutines, LateUpdate), activation messages and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        private static readonly List<GameObject> mm_objects = new List<GameObject>();
        internal static bool ms_booted;

        /// <summary>
        /// Every GameObject, in creation order.
        /// </summary>
        public static IEnumerable<GameObject> Objects => mm_objects;

        /// <summary>
        /// Set when the game asks to close.
        /// </summary>
        public static bool Quit;

        internal static void f_Register(GameObject obj) => mm_objects.Add(obj);

        /// <summary>
        /// Methods by name, private ones and ones declared in base classes too; the most derived wins.
        /// </summary>
        internal static MethodInfo f_FindMethod(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (method != null)
                    return method;
            }
            return null;
        }

        internal static void f_CallMessage(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = f_FindMethod(behaviour.GetType(), message);
            if (method != null && method.GetParameters().Length == 0)
                method.Invoke(behaviour, null);
        }

        internal static void f_Awake(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviour.m_awoken)
            {
                behaviour.m_awoken = true;
                f_CallMessage(behaviour, "Awake");
            }
        }

        /// <summary>
        /// The scene is loaded: Awake on every component of the active objects.
        /// </summary>
        public static void Boot()
        {
            ms_booted = true;
            foreach (GameObject obj in mm_objects.ToList())
            {
                if (obj.activeInHierarchy)
                    obj.f_Components().ToList().ForEach(f_Awake);
            }
        }

        /// <summary>
        /// An object entered or left the active hierarchy: Awake the first time in, OnDisable and
        /// the end of its coroutines on the way out, for it and its children.
        /// </summary>
        internal static void f_ActiveChanged(GameObject obj, bool active)
        {
            if (!ms_booted)
                return;
            foreach (MonoBehaviour behaviour in obj.f_Components().OfType<MonoBehaviour>().ToList())
            {
                if (active)
                {
                    f_Awake(behaviour);
                }
                else
                {
                    foreach (Coroutine coroutine in behaviour.mm_coroutines.ToList())
                        f_Stop(behaviour, coroutine);
                    if (behaviour.enabled && behaviour.m_awoken)
                        f_CallMessage(behaviour, "OnDisable");
                }
            }
            foreach (Transform child in obj.transform.f_Children().ToList())
            {
                if (child.gameObject.activeSelf)
                    f_ActiveChanged(child.gameObject, active);
            }
        }

        /// <summary>
        /// One frame of 1/60 s.
        /// </summary>
        public static void Frame()
        {
            Input.f_BeginFrame();
            List<MonoBehaviour> live = f_Live();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.m_started))
            {
                if (behaviour.isActiveAndEnabled)
                {
                    behaviour.m_started = true;
                    f_CallMessage(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.m_started && behaviour.isActiveAndEnabled)
                    f_CallMessage(behaviour, "Update");
            }
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in f_Live())
            {
                foreach (Coroutine coroutine in behaviour.mm_coroutines.ToList())
                {
                    if (!coroutine.m_done && behaviour.gameObject.activeInHierarchy)
                        f_Step(behaviour, coroutine);
                }
            }
            foreach (MonoBehaviour behaviour in f_Live())
            {
                if (behaviour.m_started && behaviour.isActiveAndEnabled)
                    f_CallMessage(behaviour, "LateUpdate");
            }
            Time.frameCount++;
        }

        private static List<MonoBehaviour> f_Live()
        {
            return mm_objects.Where(o => o.activeInHierarchy).SelectMany(o => o.f_Components()).OfType<MonoBehaviour>().ToList();
        }

        internal static void f_Stop(MonoBehaviour behaviour, Coroutine coroutine)
        {
            coroutine.m_done = true;
            behaviour.mm_coroutines.Remove(coroutine);
        }

        /// <summary>
        /// Runs the coroutine on until its next wait that is not over yet.
        /// </summary>
        internal static void f_Step(MonoBehaviour behaviour, Coroutine coroutine)
        {
            if (coroutine.m_waitFor != null && !coroutine.m_waitFor.m_done)
                return;
            coroutine.m_waitFor = null;
            if (Time.time < coroutine.m_resumeTime || coroutine.m_lastFrame == Time.frameCount)
                return;
            coroutine.m_lastFrame = Time.frameCount;
            while (!coroutine.m_done)
            {
                if (coroutine.mm_stack.Count == 0)
                {
                    f_Stop(behaviour, coroutine);
                    return;
                }
                IEnumerator top = coroutine.mm_stack.Peek();
                bool more = top.MoveNext();
                if (coroutine.m_done)
                    return;
                if (!more)
                {
                    coroutine.mm_stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    // A nested enumerator (such as a custom wait) runs inside this coroutine at once.
                    coroutine.mm_stack.Push(nested);
                    continue;
                }
                if (top.Current is WaitForSeconds wait)
                    coroutine.m_resumeTime = Time.time + wait.m_seconds - 0.0001f;
                else if (top.Current is Coroutine inner && !inner.m_done)
                    coroutine.m_waitFor = inner;
                return;
            }
        }

        /// <summary>
        /// The mouse in screen pixels and whether button 0 is held, for the next frames.
        /// </summary>
        public static void SetPointer(float x, float y, bool held)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.ms_held = held;
        }

        /// <summary>
        /// The key counts as pressed down during the next frame only.
        /// </summary>
        public static void PressKey(KeyCode key) => Input.mm_keysDown.Add(key);
    }
}
