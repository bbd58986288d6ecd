// Stand-in for the game engine's player loop: the host calls Frame once a frame. It wakes and
// starts new components, runs FixedUpdate and Update, resumes coroutines and carries out
// destroys, in that order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public bool endOfFrame;
            public int frame;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject target, float time)> pending = new List<(GameObject, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Frame(params string[] held)
        {
            Input.Hold(held);
            Time.Advance();
            // Scripts are gathered once, at the start of the frame, so a component added or
            // instantiated during a frame gets its Awake only in the next frame; Unity calls Awake
            // at once when a script is added to an active object.
            var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var script in scripts.Where(s => !s.awoken))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (var script in scripts.Where(s => !s.started && s.enabled))
            {
                script.started = true;
                Call(script, "Start");
            }
            // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
            // per frame to keep pace with the fixed step.
            foreach (var message in new[] { "FixedUpdate", "Update" })
                foreach (var script in scripts)
                    if (script && script.enabled && script.started && script.gameObject.activeInHierarchy)
                        Call(script, message);
            foreach (var endOfFrame in new[] { false, true })
                foreach (var routine in routines.ToArray())
                    if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
                        routines.Remove(routine);
                    else if (routine.endOfFrame == endOfFrame && (endOfFrame || routine.frame < Time.frameCount) && !Step(routine))
                        routines.Remove(routine);
            foreach (var destroy in pending.Where(p => p.time <= Time.time).ToArray())
            {
                pending.Remove(destroy);
                Remove(destroy.target);
            }
        }

        internal static void Start(MonoBehaviour owner, IEnumerator enumerator)
        {
            var routine = new Routine { owner = owner };
            routine.stack.Push(enumerator);
            if (Step(routine))
                routines.Add(routine);
        }

        // Runs a coroutine to its next yield; a nested IEnumerator runs to its end first.
        static bool Step(Routine routine)
        {
            routine.frame = Time.frameCount;
            try
            {
                while (routine.stack.Count > 0)
                {
                    var top = routine.stack.Peek();
                    if (!top.MoveNext())
                        routine.stack.Pop();
                    else if (top.Current is IEnumerator nested)
                        routine.stack.Push(nested);
                    else
                    {
                        routine.endOfFrame = top.Current is WaitForEndOfFrame;
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log(routine.owner.GetType().Name + " coroutine: " + e);
            }
            return false;
        }

        // Message methods are found by name, private ones too, as the engine does.
        internal static void Call(MonoBehaviour script, string name, params object[] args)
        {
            var key = (script.GetType(), name + args.Length);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = script.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(script.GetType().Name + "." + name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        static void Remove(GameObject target)
        {
            if (!target)
                return;
            foreach (var child in target.transform.children.ToArray())
                Remove(child.gameObject);
            target.transform.parent = null;
            target.destroyed = true;
            objects.Remove(target);
        }

        // Ends every object of the current scene, as loading another scene does.
        internal static void Unload()
        {
            foreach (var obj in objects)
                obj.destroyed = true;
            objects.Clear();
            pending.Clear();
            routines.Clear();
        }
    }
}
