// Stand-in for the Unity engine's player loop, which these machines lack. Not a Unity class: the
// host (example/) gives it a scene builder, loads scenes and runs frames through it. There is no
// physics and no renderer; the host delivers triggers and collisions with Send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<int> SceneBuilder;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quitRequested;
        internal static int pendingLevel = -1;
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Pending> routines = new List<Pending>();

        internal class Pending
        {
            public MonoBehaviour script;
            public string method;
            public IEnumerator routine;
            public float at;
        }

        /// <summary>The scene's objects, Invokes and coroutines go; statics and Time.timeScale stay.</summary>
        public static void LoadScene(int level)
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            pendingLevel = -1;
            Application.loadedLevel = level;
            SceneBuilder(level);
            Console.WriteLine("scene " + level + " loaded");
        }

        /// <summary>One frame of frameTime real seconds; physics is the host's part, run before Update.</summary>
        public static void Frame(float frameTime, Action physics = null)
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            GUI.drawn.Clear();
            GUI.clickUsed = false;
            Each(null);
            if (physics != null)
                physics();
            Each("Update");
            foreach (Pending p in invokes.FindAll(p => p.at <= Time.time))
            {
                invokes.Remove(p);
                Call(p.script, p.method);
            }
            foreach (Pending p in routines.FindAll(p => p.at <= Time.time))
            {
                routines.Remove(p);
                Step(p.script, p.routine);
            }
            GUI.inOnGUI = true;
            Each("OnGUI");
            GUI.inOnGUI = false;
            if (pendingLevel >= 0)
                LoadScene(pendingLevel);
        }

        /// <summary>Runs a script method, such as OnTriggerEnter, on the active scripts of one object.</summary>
        public static void Send(GameObject target, string method, object argument)
        {
            foreach (MonoBehaviour script in target.GetComponents(typeof(MonoBehaviour)))
                if (script.isActiveAndEnabled)
                    Call(script, method, argument);
        }

        /// <summary>Each active script gets Start once before anything else; then the method, if one is named.</summary>
        static void Each(string method)
        {
            foreach (MonoBehaviour script in objects.SelectMany(o => o.GetComponents(typeof(MonoBehaviour))).ToList())
                if (script.isActiveAndEnabled)
                {
                    if (!script.started)
                    {
                        script.started = true;
                        Call(script, "Start");
                    }
                    if (method != null)
                        Call(script, method);
                }
        }

        /// <summary>Finds the method by name, as the engine does; an exception is logged and the frame goes on.</summary>
        internal static object Call(MonoBehaviour script, string method, params object[] args)
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null || m.GetParameters().Length != args.Length)
                return null;
            try
            {
                return m.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + " in " + script.GetType().Name + "." + method + ": " + e.InnerException.Message);
                return null;
            }
        }

        internal static void Step(MonoBehaviour script, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add(new Pending { script = script, routine = routine, at = Time.time + (wait == null ? 0 : wait.seconds) });
            }
        }
    }
}
