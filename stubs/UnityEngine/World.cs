// Stand-in for the game engine's runtime (the engine is not rebuilt): one world of objects, the
// frame loop, scene loading and copies. The host and the tests call Reset, AddScene, Build, Frame
// and Run; everything else here serves the engine types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class World
    {
        public const float FrameTime = 1f / 30f;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
            public int frame;
        }

        class Call
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Call> calls = new List<Call>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string nextScene;
        static int building;
        static int frames;
        static double now;

        /// <summary>Every live object, in creation order.</summary>
        public static IEnumerable<GameObject> Objects => objects.ToArray();

        /// <summary>An empty world, as at a program's start; PlayerPrefs are read back from their file.</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            toStart.Clear();
            routines.Clear();
            calls.Clear();
            doomed.Clear();
            kept.Clear();
            scenes.Clear();
            nextScene = null;
            building = 0;
            frames = 0;
            now = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            PlayerPrefs.Load();
        }

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>
        /// Creates objects as a scene load does: they get Awake and OnEnable only once build has set
        /// their fields.
        /// </summary>
        public static void Build(Action build)
        {
            int first = objects.Count;
            building++;
            try
            {
                build();
            }
            finally
            {
                building--;
            }
            Wake(objects.GetRange(first, objects.Count - first));
        }

        /// <summary>Runs the world for that many seconds, in frames of FrameTime.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame(FrameTime);
        }

        /// <summary>
        /// One frame: pending Starts, Updates, due Invokes and coroutines, then destroys and a pending
        /// scene load.
        /// </summary>
        public static void Frame(float seconds)
        {
            frames++;
            now += seconds;
            Time.deltaTime = seconds;
            Time.time = (float)now;
            RunStarts();
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.live && behaviour.started) Send(behaviour, "Update");
            }
            List<Call> due = calls.FindAll(call => call.due <= now + 1e-6);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Call call in due)
            {
                if (!calls.Remove(call)) continue;
                // A method name that does not exist gives a null MethodInfo here, so the call
                // fails with an exception instead of Unity's logged error and skipped call.
                MethodInfo method = call.owner.GetType().GetMethod(call.method,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                Run(method, call.owner);
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && routine.frame < frames && routine.due <= now + 1e-6) Step(routine);
            }
            foreach (GameObject gameObject in doomed.ToArray()) Remove(gameObject);
            doomed.Clear();
            if (nextScene != null)
            {
                string scene = nextScene;
                nextScene = null;
                foreach (GameObject gameObject in objects.ToArray())
                {
                    if (gameObject.transform.parent == null && !kept.Contains(gameObject)) Remove(gameObject);
                }
                // A scene name never passed to AddScene throws KeyNotFoundException here, unlike
                // Unity, which logs an error and loads nothing.
                Build(scenes[scene]);
                RunStarts();
            }
        }

        internal static void Register(GameObject gameObject) => objects.Add(gameObject);

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                behaviours.Add(behaviour);
                if (building == 0 && component.gameObject.activeInHierarchy) Enable(behaviour);
            }
        }

        internal static void Toggled(Behaviour behaviour)
        {
            if (behaviour is MonoBehaviour script && building == 0 && script.owner != null && script.gameObject.activeInHierarchy)
            {
                if (script.on) Enable(script);
                else script.live = false;
            }
        }

        internal static void Activate(GameObject gameObject, bool on)
        {
            if (building > 0) return;
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    if (on) Enable(behaviour);
                    else Disable(behaviour);
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                if (child.gameObject.self) Activate(child.gameObject, on);
            }
        }

        internal static void Keep(GameObject gameObject) => kept.Add(gameObject);

        internal static void Destroy(GameObject gameObject) => doomed.Add(gameObject);

        internal static void Load(string scene) => nextScene = scene;

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        internal static void Invoke(MonoBehaviour owner, string method, float seconds) =>
            calls.Add(new Call { owner = owner, method = method, due = now + seconds });

        internal static void CancelInvoke(MonoBehaviour owner) => calls.RemoveAll(call => call.owner == owner);

        /// <summary>
        /// Copies the tree: every component with its fields, and every field that pointed into the
        /// tree pointed at the copy.
        /// </summary>
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            int first = objects.Count;
            building++;
            GameObject copy = CopyTree(original, null, map);
            building--;
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component component && !(component is Transform)) CopyFields(component, (Component)pair.Value, map);
            }
            copy.name = original.name + "(Clone)";
            Wake(objects.GetRange(first, objects.Count - first));
            return copy;
        }

        static GameObject CopyTree(GameObject original, GameObject parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, self = original.self };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            if (parent != null) copy.transform.SetParent(parent.transform);
            foreach (Component component in original.components)
            {
                if (component is Transform) continue;
                Component added = (Component)Activator.CreateInstance(component.GetType(), true);
                added.owner = copy;
                copy.components.Add(added);
                if (added is Behaviour behaviour) behaviour.on = ((Behaviour)component).on;
                if (added is MonoBehaviour script) behaviours.Add(script);
                map[component] = added;
            }
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            // Every instance field, private and non-serialized ones included, is copied and
            // remapped, unlike Unity's Instantiate, which copies only serialized fields and gives
            // the rest the values a new instance has.
            for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(to, Remap(field.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object copy)) return copy;
            if (value is Array array)
            {
                Array copied = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copied.SetValue(Remap(array.GetValue(i), map), i);
                return copied;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copied = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copied.Add(Remap(item, map));
                return copied;
            }
            return value;
        }

        static void Wake(List<GameObject> created)
        {
            foreach (GameObject gameObject in created)
            {
                if (gameObject.destroyed || !gameObject.activeInHierarchy) continue;
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour) Enable(behaviour);
                }
            }
        }

        static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.on && !behaviour.live && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.live = true;
                Send(behaviour, "OnEnable");
                if (!behaviour.started && !toStart.Contains(behaviour)) toStart.Add(behaviour);
            }
        }

        /// <summary>Deactivating or destroying its object stops the script's Updates and coroutines.</summary>
        static void Disable(MonoBehaviour behaviour)
        {
            // No OnDisable is sent here, nor OnDestroy from RemoveTree, unlike Unity, which calls
            // OnDisable when a script is disabled or its object deactivated or destroyed, and
            // OnDestroy when an object that was active is destroyed.
            behaviour.live = false;
            routines.RemoveAll(routine => routine.owner == behaviour);
        }

        static void RunStarts()
        {
            for (MonoBehaviour next = toStart.Find(b => b.live); next != null; next = toStart.Find(b => b.live))
            {
                toStart.Remove(next);
                next.started = true;
                Send(next, "Start");
            }
        }

        static void Remove(GameObject gameObject)
        {
            if (gameObject.destroyed) return;
            gameObject.transform.SetParent(null);
            RemoveTree(gameObject);
        }

        static void RemoveTree(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (Component component in gameObject.components)
            {
                if (component is MonoBehaviour behaviour)
                {
                    Disable(behaviour);
                    behaviours.Remove(behaviour);
                    toStart.Remove(behaviour);
                    CancelInvoke(behaviour);
                }
            }
            foreach (Transform child in gameObject.transform.children) RemoveTree(child.gameObject);
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frames;
            // Only WaitForSeconds delays the next step; any other yielded value, a nested
            // Coroutine included, resumes at the next frame, whereas Unity waits for a nested
            // coroutine to finish.
            routine.due = routine.body.Current is WaitForSeconds wait ? now + wait.seconds : now;
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type at = type; method == null && at != typeof(MonoBehaviour); at = at.BaseType)
                {
                    method = at.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            if (method != null) Run(method, behaviour);
        }

        static void Run(MethodInfo method, object target)
        {
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                // An exception from a script message or Invoke is rethrown with its own stack and
                // stops the frame, unlike Unity, which logs it and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
