// Stand-in for the Unity player loop: components' lifecycle in Unity's order (Awake and OnEnable when
// added or first activated, Start once before the first Update, OnDisable on deactivation, destruction
// and quit), Invoke timers, coroutines, the fields a scene fills, clones and scene loading. The host
// (example/) gives the scene table and drives the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static double time;
        internal static Action<int> sceneBuilder;
        internal static int pendingScene = -1;
        internal static bool quitRequested;
        internal static KeyCode keyDown = KeyCode.None;

        class Timer { public double due; public Component target; public string method; public Animator anim; public string state; public int version; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; }

        static List<Timer> timers = new List<Timer>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Print(string line) { Console.WriteLine(line); }

        static MethodInfo Find(Type type, string name)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name), out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        // Calls a method by name (any access, no arguments), as Unity sends a message; false when there is none.
        internal static bool Send(Component target, string method)
        {
            MethodInfo m = Find(target.GetType(), method);
            if (m == null) return false;
            try { m.Invoke(target, null); }
            catch (TargetInvocationException e)
            {
                Print("error: " + target.GetType().Name + "." + method + ": " + e.InnerException);
            }
            return true;
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(go, c);
            Fill(c);
            if (go.activeInHierarchy) Wake(c);
            return c;
        }

        static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
            components.Add(c);
        }

        static void Wake(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        // A null public or [SerializeField] field of an object, component, clip or event type gets what the
        // scene would have wired: the child named after the field (made when missing), holding that component.
        static void Fill(Component c)
        {
            for (Type t = c.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(c) != null) continue;
                    if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
                    else if (f.FieldType == typeof(Events.UnityEvent)) f.SetValue(c, new Events.UnityEvent());
                    else if (f.FieldType == typeof(GameObject)) f.SetValue(c, Child(c.gameObject, f.Name));
                    else if (typeof(Component).IsAssignableFrom(f.FieldType))
                    {
                        GameObject child = Child(c.gameObject, f.Name);
                        f.SetValue(c, child.components.FirstOrDefault(x => f.FieldType.IsInstanceOfType(x)) ?? AddComponent(child, f.FieldType));
                    }
                }
            }
        }

        static GameObject Child(GameObject parent, string name)
        {
            foreach (Transform t in parent.transform.children)
                if (t.gameObject.name == name && !t.gameObject.destroyed) return t.gameObject;
            GameObject child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child;
        }

        // A clone has its template's components (their plain values copied), its own fresh child objects
        // and its template's active state.
        internal static GameObject Clone(GameObject template)
        {
            GameObject clone = new GameObject(template.name);
            clone.active = template.active;
            clone.transform.localPosition = template.transform.localPosition;
            clone.transform.localScale = template.transform.localScale;
            foreach (Component c in template.components.Where(x => !x.destroyed).ToList())
            {
                // Unity's Instantiate also copies reference fields and clones the template's child
                // objects. Here only value-type and string fields carry over, and Fill later gives
                // the copy new children.
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                for (Type t = c.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.FieldType.IsValueType || f.FieldType == typeof(string)) f.SetValue(copy, f.GetValue(c));
                if (c is Animator a) ((Animator)copy).events = a.events;
                Attach(clone, copy);
                if (c is Behaviour b) ((Behaviour)copy).enabled = b.enabled;
            }
            foreach (Component c in clone.components.ToList()) Fill(c);
            if (clone.active) Activate(clone);
            return clone;
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToList()) Wake(c);
            foreach (Transform t in go.transform.children.ToList())
                if (t.gameObject.active) Activate(t.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c is Behaviour b && b.awoken && b.enabled && !b.destroyed) Send(b, "OnDisable");
                routines.RemoveAll(r => r.owner == c);
            }
            foreach (Transform t in go.transform.children.ToList())
                if (t.gameObject.active) Deactivate(t.gameObject);
        }

        /// <summary>
        /// Destroying an object here sends no OnDestroy, while Unity sends OnDestroy to each
        /// destroyed script that has been awoken, after its OnDisable.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivate(go);
                go.active = false;
                foreach (Transform t in go.transform.children.ToList()) DestroyNow(t.gameObject);
                foreach (Component c in go.components.ToList()) DestroyNow(c);
                go.transform.parent = null;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.awoken && b.enabled && c.go.activeInHierarchy) Send(b, "OnDisable");
                components.Remove(c);
                c.go.components.Remove(c);
                timers.RemoveAll(x => x.target == c);
                routines.RemoveAll(r => r.owner == c);
            }
            obj.destroyed = true;
        }

        internal static void Schedule(Component target, string method, float delay)
        {
            timers.Add(new Timer { due = time + delay, target = target, method = method });
        }

        internal static void ScheduleEvent(Animator anim, string state, int version, string method, float delay)
        {
            timers.Add(new Timer { due = time + delay, target = anim, anim = anim, state = state, version = version, method = method });
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more;
            // Whatever the coroutine yields only waits one frame here, so a WaitForSeconds or a
            // nested coroutine gives no longer wait. Unity honors both.
            try { more = r.body.MoveNext(); }
            catch (Exception e)
            {
                Print("error: " + r.owner.GetType().Name + " coroutine: " + e);
                more = false;
            }
            if (!more) routines.Remove(r);
        }

        // One frame: Start where due, Update on each active component, then due Invokes and animation
        // events, then coroutines (a yielded null or WWW waits one frame), then what the frame's end does.
        internal static void Frame()
        {
            time += Time.deltaTime;
            Behaviour[] snapshot = components.OfType<Behaviour>().ToArray();
            foreach (Behaviour b in snapshot)
            {
                if (b.isActiveAndEnabled && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (Behaviour b in snapshot)
                if (b.isActiveAndEnabled && b.started) Send(b, "Update");

            foreach (Timer t in timers.Where(x => x.due <= time + 1e-6).OrderBy(x => x.due).ToList())
            {
                if (!timers.Remove(t)) continue;
                if (t.anim == null)
                {
                    if (!Send(t.target, t.method)) Print("error: Trying to Invoke method: " + t.target.GetType().Name + "." + t.method + " couldn't be called.");
                }
                else if (t.anim.Current(t.state, t.version) && t.anim.gameObject.activeInHierarchy)
                {
                    foreach (Component c in t.anim.gameObject.components.ToList()) Send(c, t.method);
                }
            }

            foreach (Routine r in routines.ToList())
                if (routines.Contains(r)) Step(r);

            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            keyDown = KeyCode.None;
            if (pendingScene >= 0)
            {
                int n = pendingScene;
                pendingScene = -1;
                LoadScene(n);
            }
        }

        // What is not kept with DontDestroyOnLoad goes; the scene table builds the new scene.
        internal static void LoadScene(int n)
        {
            foreach (GameObject go in objects.Where(x => x.transform.parent == null && !x.keepOnLoad).ToList()) DestroyNow(go);
            Print("scene " + n);
            sceneBuilder(n);
        }

        // Application.Quit's end: OnDisable on what is active, and PlayerPrefs written.
        internal static void Shutdown()
        {
            // Unity sends OnApplicationQuit before OnDisable on quit, then OnDestroy. This stub
            // sends only OnDisable.
            foreach (Behaviour b in components.OfType<Behaviour>().ToList())
                if (b.isActiveAndEnabled && b.awoken) Send(b, "OnDisable");
            PlayerPrefs.Save();
        }
    }
}
