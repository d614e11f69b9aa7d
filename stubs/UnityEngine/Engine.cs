// Stand-in-only, not a Unity type: the host-driven frame loop and scene of the engine stand-in (Unity 4), for running the game's scripts outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The scene and its frame loop. Unity runs frames by itself; here the host (example, tests)
    /// calls Step for each frame and Reset for a fresh world. Single-threaded.
    /// </summary>
    public static class Engine
    {
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        private static readonly List<ScheduledInvoke> invokes = new List<ScheduledInvoke>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Frames run since the last Reset.</summary>
        internal static int frameCount;

        /// <summary>The scene's root objects, in creation order.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return roots.ToArray(); }
        }

        /// <summary>
        /// Runs one frame: time moves on, due invokes run, then Start/Update, coroutines,
        /// LateUpdate, the pending destroys, and the frame's touch is cleared.
        /// </summary>
        public static void Step(float seconds)
        {
            // Time moves only by the seconds the host passes, and realtimeSinceStartup counts
            // those same seconds, unlike Unity, where it follows the real clock.
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += seconds;
            frameCount++;

            RunInvokes();

            // Start and Update alternate behaviour by behaviour in one pass, so a later
            // behaviour's Start can run after an earlier one's Update in the same frame. Unity
            // runs pending Start calls before any Update of that frame.
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!IsRunning(behaviour))
                {
                    continue;
                }
                if (!behaviour.awoken)
                {
                    WakeComponent(behaviour);
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    CallLifecycle(behaviour, "Start");
                }
                if (IsRunning(behaviour))
                {
                    CallLifecycle(behaviour, "Update");
                }
            }

            RunCoroutines();

            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (IsRunning(behaviour) && behaviour.started)
                {
                    CallLifecycle(behaviour, "LateUpdate");
                }
            }

            while (pendingDestroys.Count > 0)
            {
                Object[] due = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object obj in due)
                {
                    DestroyNow(obj);
                }
            }

            Input.EndFrame();
        }

        /// <summary>
        /// Empties the whole scene (without OnDestroy calls), the pending destroys, invokes and
        /// coroutines; resets the time, and clears the PlayerPrefs and Resources caches, Input and
        /// the PoolManager's pools.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                foreach (GameObject obj in root.Hierarchy())
                {
                    MarkDestroyed(obj);
                }
            }
            roots.Clear();
            behaviours.Clear();
            pendingDestroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            frameCount = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Time.realtimeSinceStartup = 0f;
            PlayerPrefs.ClearCache();
            Resources.ClearCache();
            Input.Reset();
            PathologicalGames.PoolManager.Pools.Clear();
        }

        internal static void AddRoot(GameObject obj)
        {
            if (!roots.Contains(obj))
            {
                roots.Add(obj);
            }
        }

        internal static void RemoveRoot(GameObject obj)
        {
            roots.Remove(obj);
        }

        /// <summary>A component now belongs to the scene.</summary>
        internal static void Register(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviours.Contains(behaviour))
            {
                behaviours.Add(behaviour);
            }
        }

        /// <summary>Awake, once.</summary>
        internal static void WakeComponent(Component component)
        {
            if (component.awoken || component.destroyed)
            {
                return;
            }
            component.awoken = true;
            if (component is MonoBehaviour behaviour)
            {
                CallLifecycle(behaviour, "Awake");
            }
        }

        /// <summary>Awakes the not yet awoken components of the active objects of this hierarchy.</summary>
        internal static void WakeHierarchy(GameObject top)
        {
            foreach (GameObject obj in new List<GameObject>(top.Hierarchy()))
            {
                if (obj.destroyed || obj.isPrefab || !obj.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component component in obj.components.ToArray())
                {
                    if (!component.awoken)
                    {
                        WakeComponent(component);
                    }
                }
            }
        }

        internal static void AddPendingDestroy(Object obj)
        {
            if (!pendingDestroys.Contains(obj))
            {
                pendingDestroys.Add(obj);
            }
        }

        /// <summary>OnDestroy (if awoken), then the object leaves the scene and tests as null.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            if (obj is GameObject gameObject)
            {
                List<GameObject> all = new List<GameObject>(gameObject.Hierarchy());
                foreach (GameObject each in all)
                {
                    foreach (Component component in each.components.ToArray())
                    {
                        CallOnDestroy(component);
                    }
                }
                gameObject.transform.Detach();
                foreach (GameObject each in all)
                {
                    MarkDestroyed(each);
                }
            }
            else if (obj is Transform)
            {
                Console.Error.WriteLine("Can't destroy Transform component of '" + obj.name + "'.");
            }
            else if (obj is Component component)
            {
                CallOnDestroy(component);
                if (component.owner != null)
                {
                    component.owner.components.Remove(component);
                }
                component.destroyed = true;
                if (component is MonoBehaviour behaviour)
                {
                    behaviours.Remove(behaviour);
                }
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void CallOnDestroy(Component component)
        {
            if (component.awoken && !component.destroyed && component is MonoBehaviour behaviour)
            {
                CallLifecycle(behaviour, "OnDestroy");
            }
        }

        private static void MarkDestroyed(GameObject obj)
        {
            obj.destroyed = true;
            foreach (Component component in obj.components)
            {
                component.destroyed = true;
                if (component is MonoBehaviour behaviour)
                {
                    behaviours.Remove(behaviour);
                }
            }
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>Calls a parameterless method by name if the type has one; an exception is printed, not thrown.</summary>
        private static void CallLifecycle(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = LifecycleMethods.Find(behaviour.GetType(), methodName);
            if (method != null)
            {
                CallAndLog(behaviour, method);
            }
        }

        private static void CallAndLog(MonoBehaviour behaviour, MethodInfo method)
        {
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                Console.Error.WriteLine(e.InnerException.ToString());
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.ToString());
            }
        }

        internal static void AddInvoke(MonoBehaviour behaviour, string methodName, float delay, float repeatRate)
        {
            invokes.Add(new ScheduledInvoke(behaviour, methodName, Time.time + delay, repeatRate));
        }

        internal static void CancelInvokes(MonoBehaviour behaviour)
        {
            invokes.RemoveAll(entry => ReferenceEquals(entry.owner, behaviour));
        }

        private static void RunInvokes()
        {
            foreach (ScheduledInvoke entry in invokes.ToArray())
            {
                if (!invokes.Contains(entry))
                {
                    continue;
                }
                if (entry.owner.destroyed)
                {
                    invokes.Remove(entry);
                    continue;
                }
                if (entry.dueTime > Time.time || !entry.owner.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (entry.repeatRate >= 0f)
                {
                    entry.dueTime += entry.repeatRate;
                }
                else
                {
                    invokes.Remove(entry);
                }
                MethodInfo method = LifecycleMethods.Find(entry.owner.GetType(), entry.methodName);
                if (method == null)
                {
                    Console.Error.WriteLine("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.methodName + " couldn't be called.");
                    continue;
                }
                CallAndLog(entry.owner, method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour behaviour, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(behaviour, routine);
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.done || coroutine.owner.destroyed)
                {
                    coroutines.Remove(coroutine);
                    continue;
                }
                // A coroutine whose object is inactive is only paused here and resumes once the
                // object is active again, unlike Unity, which stops coroutines when their object
                // is deactivated.
                if (!coroutine.owner.gameObject.activeInHierarchy || !coroutine.IsReady())
                {
                    continue;
                }
                Resume(coroutine);
            }
            coroutines.RemoveAll(coroutine => coroutine.done);
        }

        /// <summary>Runs the coroutine to its next yield and notes what it waits for.</summary>
        private static void Resume(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.ToString());
                more = false;
            }
            if (!more)
            {
                coroutine.done = true;
                return;
            }
            coroutine.WaitFor(coroutine.routine.Current);
        }
    }
}
