// Stand-in for the Unity engine's player loop: loads the scene list from Resources, sends the
// behaviour messages by name through reflection, and runs frames with a fixed step (coroutines,
// Invoke, Destroy at the end of the frame). The host and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances the clock by this same step, whereas Unity's frame time varies from
        /// frame to frame.
        /// </summary>
        public const float FrameStep = 1f / 30f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();

        /// <summary>Runs once a frame after Update (the network stand-ins deliver their messages here).</summary>
        public static event Action FrameUpdate;

        /// <summary>Runs on Reset: the stand-ins start afresh, as in a new process.</summary>
        public static event Action Resetting;

        /// <summary>Folder of the game's Resources; by default "Resources" beside the program.</summary>
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static float Time { get; internal set; }
        public static int FrameCount { get; private set; }
        public static int LoadedLevel { get; private set; }
        private static int pendingLevel = -1;

        /// <summary>Loads the scene list of that index at the start of the next frame.</summary>
        public static void LoadLevelAsync(int index) { pendingLevel = index; }

        public static IEnumerable<GameObject> SceneObjects()
        {
            return roots.ToArray().SelectMany(r => r.Hierarchy(true));
        }

        /// <summary>Destroys every object of the scene and loads the scene list of that index.</summary>
        public static void LoadLevel(int index)
        {
            foreach (var root in roots.ToArray()) DestroyNow(root);
            roots.Clear();
            coroutines.Clear();
            invokes.Clear();
            startQueue.Clear();
            LoadedLevel = index;
            // Scenes come from a text file of object paths and settings in the Resources folder,
            // not from built Unity scenes.
            var lines = File.ReadAllLines(Path.Combine(ResourcesPath, "Scene" + index + ".txt"));
            var loaded = new List<GameObject>();
            foreach (var raw in lines)
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var parts = line.Split(':');
                var path = parts[0].Trim().Split('/');
                var go = loaded.FirstOrDefault(r => r.name == path[0]);
                if (go == null)
                {
                    go = new GameObject(path[0], false) { placeholder = true };
                    loaded.Add(go);
                }
                if (path.Length > 1) go = go.transform.Find(string.Join("/", path.Skip(1))).gameObject;
                var settings = parts.Length > 1 ? parts[1].Split(',').Select(s => s.Trim()).Where(s => s.Length > 0) : new string[0];
                foreach (var setting in settings)
                {
                    var eq = setting.IndexOf('=');
                    if (setting == "active=false") go.SetActive(false);
                    else if (eq > 0) SetMember(go, setting.Substring(0, eq), setting.Substring(eq + 1), loaded);
                    else go.AddComponent(FindType(setting));
                }
            }
            foreach (var root in loaded)
            {
                root.inScene = true;
                roots.Add(root);
            }
            foreach (var root in loaded) ActivationChanged(root, false);
        }

        /// <summary>
        /// "Type.member=value": the starting value a prefab holds, e.g. "UILabel.text=0"; a value
        /// "@path" refers to the object of that path in the scene; a button's "onClick=Type.Method@path"
        /// calls that method of that object's component.
        /// </summary>
        private static void SetMember(GameObject go, string target, string value, List<GameObject> loaded)
        {
            var dot = target.LastIndexOf('.');
            var component = go.GetComponent(FindType(target.Substring(0, dot)));
            var member = component.GetType().GetMember(target.Substring(dot + 1))[0];
            var memberType = member is PropertyInfo p ? p.PropertyType : ((FieldInfo)member).FieldType;
            object converted;
            if (memberType == typeof(List<EventDelegate>))
            {
                var at = value.IndexOf('@');
                var call = value.Substring(0, at);
                var receiver = Referred(value.Substring(at + 1), loaded).GetComponent(FindType(call.Substring(0, call.LastIndexOf('.'))));
                var method = receiver.GetType().GetMethod(call.Substring(call.LastIndexOf('.') + 1));
                ((List<EventDelegate>)((FieldInfo)member).GetValue(component)).Add(new EventDelegate(() => method.Invoke(receiver, null)));
                return;
            }
            if (value.StartsWith("@"))
            {
                var referred = Referred(value.Substring(1), loaded);
                converted = memberType == typeof(GameObject) ? referred : (object)referred.GetComponent(memberType);
            }
            else if (memberType.IsEnum) converted = Enum.Parse(memberType, value);
            else converted = Convert.ChangeType(value, memberType, System.Globalization.CultureInfo.InvariantCulture);
            if (member is PropertyInfo property) property.SetValue(component, converted);
            else ((FieldInfo)member).SetValue(component, converted);
        }

        private static GameObject Referred(string fullPath, List<GameObject> loaded)
        {
            var path = fullPath.Split('/');
            var referred = loaded.First(r => r.name == path[0]);
            return path.Length > 1 ? referred.transform.Find(string.Join("/", path.Skip(1))).gameObject : referred;
        }

        /// <summary>A type of the program's assemblies (those beside it are loaded when needed).</summary>
        public static Type FindType(string name)
        {
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    var type = assembly.GetType(name);
                    if (type != null) return type;
                }
                foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                {
                    try { Assembly.LoadFrom(file); } catch (BadImageFormatException) { }
                }
            }
            throw new InvalidOperationException("No type " + name);
        }

        /// <summary>Runs one frame: Start, Update, the frame hooks, coroutines, Invoke, then Destroy.</summary>
        public static void Frame()
        {
            Time += FrameStep;
            FrameCount++;
            if (pendingLevel >= 0)
            {
                LoadLevel(pendingLevel);
                pendingLevel = -1;
            }
            foreach (var mb in startQueue.ToArray())
            {
                startQueue.Remove(mb);
                if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; Send(mb, "Start"); }
                else if (!mb.started && !mb.destroyed) startQueue.Add(mb);
            }
            foreach (var go in SceneObjects().ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components.ToArray())
                {
                    // The loop sends only Start and Update, so no FixedUpdate or LateUpdate
                    // message ever reaches a behaviour, unlike Unity.
                    if (c is MonoBehaviour mb && mb.started && mb.isActiveAndEnabled) Send(mb, "Update");
                }
            }
            foreach (Action handler in FrameUpdate?.GetInvocationList() ?? new Delegate[0])
            {
                try { handler(); }
                catch (Exception e) { Debug.LogError(e); }
            }
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.waitUntil > Time || (co.waitFor != null && !co.waitFor.done)) continue;
                Step(co);
            }
            foreach (var inv in invokes.ToArray())
            {
                if (inv.Item3 > Time) continue;
                invokes.Remove(inv);
                if (inv.Item1 != null) Send(inv.Item1, inv.Item2);
            }
            FlushDestroyed();
        }

        /// <summary>Runs frames for that many seconds of engine time.</summary>
        public static void Run(float seconds)
        {
            var end = Time + seconds;
            while (Time + FrameStep / 2 < end) Frame();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            // A coroutine on an inactive object is returned without being listed or stepped, so it
            // never runs; Unity logs an error in this case.
            if (!owner.gameObject.activeInHierarchy) return co;
            coroutines.Add(co);
            Step(co);
            return co;
        }

        private static void Step(Coroutine co)
        {
            co.waitFor = null;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (!more) { co.done = true; coroutines.Remove(co); return; }
            var current = co.routine.Current;
            // A yield of null, WaitForEndOfFrame or anything else but WaitForSeconds or a
            // Coroutine leaves waitUntil at 0, so the routine steps again at the next coroutine
            // pass. Unlike Unity, a coroutine started during Update or a frame hook takes that
            // pass in the same frame, and WaitForEndOfFrame does not resume at the end of the
            // current frame.
            co.waitUntil = current is WaitForSeconds w ? Time + w.seconds : 0f;
            if (current is Coroutine inner) co.waitFor = inner;
            // A WWW resumes at the next coroutine pass whether or not its download has finished,
            // while Unity waits for it.
            if (current is WWW www) co.waitUntil = 0f;
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines.Where(which).ToArray()) { co.done = true; coroutines.Remove(co); }
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float time)
        {
            invokes.Add(Tuple.Create(owner, methodName, Time + time));
        }

        /// <summary>Calls the method of that name on the component, if it has one.</summary>
        public static void Send(Component target, string methodName, params object[] args)
        {
            for (var type = target.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                if (method == null) continue;
                try { method.Invoke(target, args); }
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
                return;
            }
        }

        /// <summary>Sends a message to every active behaviour of the scene (e.g. OnApplicationPause).</summary>
        public static void Broadcast(string methodName, params object[] args)
        {
            foreach (var go in SceneObjects().Where(g => g.activeInHierarchy).ToArray())
            {
                foreach (var c in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!c.destroyed) Send(c, methodName, args);
                }
            }
        }

        internal static void Activate(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                Send(mb, "OnEnable");
                if (!mb.started && !startQueue.Contains(mb)) startQueue.Add(mb);
            }
        }

        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (var g in go.Hierarchy(false).ToArray())
            {
                foreach (var c in g.components.ToArray())
                {
                    if (!now && c is MonoBehaviour mb)
                    {
                        if (mb.enabled) Send(mb, "OnDisable");
                        StopCoroutines(co => co.owner == mb);
                    }
                    else if (now && (g == go || g.activeInHierarchy)) Activate(c);
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        private static void FlushDestroyed()
        {
            while (destroyQueue.Count > 0)
            {
                var obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) go.SetActive(false);
                foreach (var g in go.Hierarchy(true).Reverse().ToArray())
                {
                    foreach (var c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
                {
                    if (mb.enabled) Send(mb, "OnDisable");
                    Send(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        /// <summary>Clears the whole engine: scene, clock and PlayerPrefs (a fresh install).</summary>
        public static void Reset()
        {
            foreach (var root in roots.ToArray()) DestroyNow(root);
            roots.Clear();
            coroutines.Clear();
            invokes.Clear();
            startQueue.Clear();
            destroyQueue.Clear();
            pendingLevel = -1;
            PlayerPrefs.DeleteAll();
            Time = 0;
            Resetting?.Invoke();
        }
    }
}
