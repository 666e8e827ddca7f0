// Stand-in for the Unity engine's player loop: the loaded scene, and the host's call that runs
// one frame as Unity does (Start, Update, coroutines, OnGUI), with messages found by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Scene
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        public static int coroutineCount => coroutines.Count;

        /// <summary>Runs one frame; what a coroutine yields waits until the next one.</summary>
        public static void Frame()
        {
            var resuming = coroutines.ToList();
            foreach (var behaviour in Live())
            {
                if (started.Add(behaviour) && Send(behaviour, "Start") is IEnumerator routine)
                {
                    Step(behaviour, routine);
                }
            }
            foreach (var behaviour in Live())
            {
                Send(behaviour, "Update");
            }
            foreach (var (owner, routine) in resuming)
            {
                if (owner && owner.gameObject.activeInHierarchy)
                {
                    Step(owner, routine);
                }
                else
                {
                    coroutines.RemoveAll(c => c.routine == routine);
                }
            }
            GUI.drawn.Clear();
            foreach (var behaviour in Live())
            {
                GUI.Reset();
                // Each behaviour's OnGUI runs once per frame here; Unity calls it several times a
                // frame, once per GUI event such as layout and repaint.
                Send(behaviour, "OnGUI");
            }
            GUI.click = null;
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
        }

        /// <summary>Empties the scene, as a single level load does.</summary>
        public static void Clear()
        {
            objects.ToList().ForEach(Object.Destroy);
            coroutines.Clear();
        }

        private static IEnumerable<MonoBehaviour> Live()
        {
            foreach (var behaviour in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    yield return behaviour;
                }
            }
        }

        private static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            try
            {
                // Whatever is yielded, a WaitForSeconds or an AsyncOperation included, resumes on
                // the next frame; Unity waits for the time or the load to finish.
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            if (!more)
            {
                coroutines.RemoveAll(c => c.routine == routine);
            }
            else if (!coroutines.Any(c => c.routine == routine))
            {
                coroutines.Add((owner, routine));
            }
        }

        internal static object Send(Component target, string message)
        {
            var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                return method?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }
    }
}
