// Stand-in for the Unity player's frame loop and scene loading (part of the UnityEngine stand-in).
// player/ builds the scenes in code through BuildScene and drives the frames. Each frame: Start once
// for new scripts, then FixedUpdate (not while time stands still), Update and LateUpdate on active,
// enabled scripts, then the invokes that are due, then a level load that was asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly this long here; Unity's deltaTime follows real frame time.
        /// </summary>
        public const float FrameTime = 0.05f;
        public static Action<int> BuildScene;
        public static bool quit;

        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        internal static int pendingLevel = -1;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;

        public static List<GameObject> Roots() { return objects.Where(o => !o.transform.parent).ToList(); }

        // Runs build as a scene load: Awake waits until everything is built, as editor-set fields are.
        public static void Build(Action build)
        {
            loading = true;
            try { build(); }
            finally { loading = false; }
            AwakeAll();
        }

        public static void Load(int level)
        {
            pendingLevel = -1;
            foreach (GameObject root in Roots().Where(o => !o.keep)) Destroy(root);
            Application.loadedLevel = level;
            Build(() => BuildScene(level));
            StartAll();
            RunInvokes();
        }

        public static void Frame(params KeyCode[] keys)
        {
            Input.down = keys;
            StartAll();
            Time.deltaTime = FrameTime * Time.timeScale;
            // Runs once per frame here; Unity may call FixedUpdate several times or not at all in
            // a frame.
            if (Time.timeScale > 0) CallAll("FixedUpdate");
            CallAll("Update");
            CallAll("LateUpdate");
            Input.down = new KeyCode[0];
            Time.time += Time.deltaTime;
            RunInvokes();
            if (pendingLevel >= 0) Load(pendingLevel);
        }

        static bool Live(MonoBehaviour script) { return script && script.gameObject.activeInHierarchy; }

        internal static void AwakeAll()
        {
            if (loading) return;
            foreach (MonoBehaviour script in scripts.ToList())
            {
                if (Live(script) && !script.awoken)
                {
                    script.awoken = true;
                    Call(script, "Awake", null);
                }
            }
        }

        static void StartAll()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour script in scripts.ToList())
                {
                    if (Live(script) && script.enabled && !script.started)
                    {
                        script.started = any = true;
                        Call(script, "Start", null);
                    }
                }
            }
        }

        static void CallAll(string method)
        {
            foreach (MonoBehaviour script in scripts.ToList())
            {
                if (Live(script) && script.enabled && script.started) Call(script, method, null);
            }
        }

        static void RunInvokes()
        {
            foreach (Invocation invoke in invokes.ToList())
            {
                if (!invoke.target) invokes.Remove(invoke);
                else if (invoke.due <= Time.time + 0.001f && invokes.Contains(invoke))
                {
                    invoke.due += invoke.rate;
                    Call(invoke.target, invoke.method, null);
                }
            }
        }

        // Calls a script's method by name, private or not, with the value when it takes one.
        internal static void Call(MonoBehaviour script, string name, object value)
        {
            (Type, string) key = (script.GetType(), name);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type type = script.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(script, method.GetParameters().Length == 1 ? new[] { value } : null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void Attach(Component component)
        {
            component.gameObject.components.Add(component);
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null) scripts.Add(script);
        }

        internal static void Detach(GameObject prefab)
        {
            objects.Remove(prefab);
            scripts.RemoveAll(s => ReferenceEquals(s.gameObject, prefab));
            foreach (Transform child in prefab.transform.children) Detach(child.gameObject);
        }

        /// <summary>
        /// Takes effect at once here; Unity delays Destroy until after the current update loop.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (!ReferenceEquals(go, null))
            {
                go.transform.parent = null;
                Kill(go);
            }
            else if (!ReferenceEquals(component, null))
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                scripts.Remove(component as MonoBehaviour);
            }
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component component in go.components)
            {
                component.destroyed = true;
                scripts.Remove(component as MonoBehaviour);
            }
            foreach (Transform child in go.transform.children) Kill(child.gameObject);
        }

        // Copies a prefab's whole hierarchy; references inside it point into the copy.
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject root = Copy(original, copies);
            root.name = original.name + "(Clone)";
            foreach (Component component in copies.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        Object reference = value as Object;
                        Array array = value as Array;
                        if (!ReferenceEquals(reference, null) && copies.ContainsKey(reference)) field.SetValue(component, copies[reference]);
                        if (array == null) continue;
                        array = (Array)array.Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            Object item = array.GetValue(i) as Object;
                            if (!ReferenceEquals(item, null) && copies.ContainsKey(item)) array.SetValue(copies[item], i);
                        }
                        field.SetValue(component, array);
                    }
                }
            }
            AwakeAll();
            return root;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject go = new GameObject(original.name) { active = original.active };
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localScale = original.transform.localScale;
            go.transform.rotation = original.transform.rotation;
            copies[original] = go;
            copies[original.transform] = go.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component copy = (Component)component.Copy();
                copy.gameObject = go;
                MonoBehaviour script = copy as MonoBehaviour;
                if (script != null) script.awoken = script.started = false;
                Attach(copy);
                copies[component] = copy;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copies).transform.parent = go.transform;
            }
            return go;
        }
    }
}
