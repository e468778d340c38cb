// Stand-in of the Unity engine (not Unity itself): the scene, the frame loop and the life cycle
// (Awake, Start, Update, Invoke, coroutines, scene loads) that Unity runs for the scripts. The
// host hands it the function that builds a scene by name and steps it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Game time that one frame advances.
        public const double DeltaTime = 0.05;

        private static double Time;
        private static int Frame;
        public static string SceneName;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        public static Action<string> SceneBuilder;
        public static bool QuitRequested;
        // What the scripts threw: Unity logs it and goes on with the frame.
        public static readonly List<Exception> Errors = new List<Exception>();

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
            public bool stopped;
        }

        private class Delayed
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Delayed> invokes = new List<Delayed>();
        private static string sceneToLoad;
        private static bool building;

        public static bool Pending
        {
            get { return sceneToLoad != null || routines.Count > 0 || invokes.Count > 0 || Unstarted().Count > 0; }
        }

        internal static void RequestLoad(string sceneName)
        {
            sceneToLoad = sceneName;
        }

        // Runs frames until nothing is pending, at least one and at most cap.
        public static void Run(int cap = 100000)
        {
            int frames = 0;
            do
            {
                Step();
                frames++;
            } while (Pending && frames < cap && !QuitRequested);
        }

        public static void Step()
        {
            Frame++;
            Time += DeltaTime;

            List<Component> toStart = Unstarted();
            while (toStart.Count > 0)
            {
                foreach (Component component in toStart)
                {
                    if (!component.started && component.gameObject.activeSelf)
                    {
                        component.started = true;
                        Call(component, "Start");
                    }
                }
                toStart = Unstarted();
            }

            foreach (GameObject gameObject in Objects.ToArray())
            {
                foreach (Component component in gameObject.Components.ToArray())
                {
                    // The stub has no enabled flag, whereas Unity skips Update on disabled
                    // behaviours.
                    if (gameObject.activeSelf && component.started)
                    {
                        Call(component, "Update");
                    }
                }
            }

            foreach (Delayed delayed in invokes.ToArray())
            {
                if (delayed.due <= Time + 1e-9 && invokes.Remove(delayed))
                {
                    Call(delayed.owner, delayed.method);
                }
            }

            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.stopped && routine.frame < Frame && routine.resumeAt <= Time + 1e-9)
                {
                    Advance(routine);
                }
            }

            if (sceneToLoad != null)
            {
                string sceneName = sceneToLoad;
                sceneToLoad = null;
                Load(sceneName);
            }
        }

        private static void Load(string sceneName)
        {
            Objects.Clear();
            routines.Clear();
            invokes.Clear();
            SceneName = sceneName;
            building = true;
            try
            {
                SceneBuilder(sceneName);
            }
            finally
            {
                building = false;
            }
            foreach (GameObject gameObject in Objects.ToArray())
            {
                Awaken(gameObject);
            }
        }

        private static List<Component> Unstarted()
        {
            List<Component> found = new List<Component>();
            foreach (GameObject gameObject in Objects)
            {
                if (gameObject.activeSelf)
                {
                    found.AddRange(gameObject.Components.FindAll(component => component.awoken && !component.started));
                }
            }
            return found;
        }

        internal static void Awaken(GameObject gameObject)
        {
            if (building)
            {
                return;
            }
            foreach (Component component in gameObject.Components.ToArray())
            {
                if (gameObject.activeSelf && !component.awoken)
                {
                    component.awoken = true;
                    Call(component, "Awake");
                }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new Delayed { owner = owner, method = method, due = Time + time });
        }

        internal static void AddCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        // Stops the coroutines of one behaviour, or of every behaviour of one object.
        internal static void StopCoroutines(object owner)
        {
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner == owner || routine.owner.gameObject == owner)
                {
                    routine.stopped = true;
                    routines.Remove(routine);
                }
            }
        }

        private static void Advance(Routine routine)
        {
            routine.frame = Frame;
            bool more = false;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Log(e);
            }
            if (!more || routine.stopped)
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = wait == null ? Time : Time + wait.seconds;
        }

        // Calls a method without parameters by name, the most derived declaration winning, as
        // Unity sends its messages; returns false when the type has no such method.
        public static bool Call(object target, string method)
        {
            for (Type type = target.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (found != null)
                {
                    Invoke(target, found);
                    return true;
                }
            }
            return false;
        }

        // Runs a script's method as Unity does: what it throws is logged, and play goes on.
        public static void Invoke(object target, MethodInfo method)
        {
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
        }

        private static void Log(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}
