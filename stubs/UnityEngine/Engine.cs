// Stand-in for the Unity engine, written for these scripts: the driver (not a Unity type) that the host program and the
// tests call to build scenes, run frames, feed input and read what the game drew and wrote.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<(Object obj, float at)> timedDestroy = new List<(Object, float)>();
        internal static bool building;
        internal static string pendingLevel;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Collider mouseOver, mousePressed;
        static int frame;

        /// <summary>Lines the game wrote: Debug.Log, print and the calls to the hosting web page.</summary>
        public static readonly List<string> Lines = new List<string>();
        /// <summary>Exceptions thrown by the scripts' messages; the frame goes on, as in Unity.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitCalled { get; internal set; }
        public static bool Echo = true;
        /// <summary>What GUI drew in the last frame.</summary>
        public static IReadOnlyList<Drawn> Drawn => GUI.drawn;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int afterFrame; }

        /// <summary>A fresh start: every object destroyed, empty scene, time, input and records; PlayerPrefs read from the named file, if any.</summary>
        public static void Reset(string prefsFile = null)
        {
            foreach (var go in objects.ToList()) DestroyNow(go);
            objects.Clear(); pendingDestroy.Clear(); timedDestroy.Clear(); routines.Clear(); touching.Clear(); scenes.Clear();
            Resources.assets.Clear(); Lines.Clear(); Errors.Clear(); GUI.drawn.Clear();
            Input.held.Clear(); Input.down.Clear(); Input.up.Clear();
            Array.Clear(Input.mouse); Array.Clear(Input.mouseDown); Array.Clear(Input.mouseUp);
            Input.mousePosition = Vector3.zero; Input.mouseDelta = Vector3.zero;
            GUI.click = GUI.press = null; GUI.skin = null; mouseOver = mousePressed = null;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; frame = 0;
            Screen.width = 1280; Screen.height = 720;
            RenderSettings.skybox = new Material(); Cursor.visible = true;
            pendingLevel = null; QuitCalled = false; building = false;
            // A fixed seed makes every run draw the same random numbers, unlike Unity, whose
            // generator starts from a different seed each run.
            Random.rng = new System.Random(1);
            PlayerPrefs.file = prefsFile;
            PlayerPrefs.Load();
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterResource(string path, Object asset) => Resources.assets[path] = asset;

        /// <summary>Keeps an object out of the scene, as a prefab or asset: it never updates and is never found.</summary>
        public static T MakePrefab<T>(T obj) where T : Object
        {
            ((obj as GameObject) ?? (obj as Component).gameObject).asset = true;
            return obj;
        }

        /// <summary>Builds objects as a scene load does: Awake and OnEnable wait until the whole build is done.</summary>
        public static void Build(Action build)
        {
            bool outer = building;
            var before = new HashSet<GameObject>(objects);
            building = true;
            try { build(); } finally { building = outer; }
            if (outer) return;
            foreach (var go in objects.ToList()) if (!before.Contains(go) && go.activeInHierarchy) foreach (var mb in Behaviours(go)) Wake(mb);
        }

        public static void LoadScene(string name)
        {
            foreach (var go in objects.ToList()) if (!go.transform.root.gameObject.keepOnLoad && !go.transform.root.gameObject.asset) DestroyNow(go);
            Build(scenes[name]);
        }

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetKey(string key, bool pressed)
        {
            if (pressed && Input.held.Add(key)) Input.down.Add(key);
            if (!pressed && Input.held.Remove(key)) Input.up.Add(key);
        }
        public static void SetMouse(float x, float y)
        {
            Input.mouseDelta += new Vector3(x, y, 0) - Input.mousePosition;
            Input.mousePosition = new Vector3(x, y, 0);
        }
        public static void SetMouseButton(int button, bool pressed)
        {
            if (Input.mouse[button] == pressed) return;
            Input.mouse[button] = pressed;
            (pressed ? Input.mouseDown : Input.mouseUp)[button] = true;
        }

        public static void Run(int frames, float step = 1 / 60f) { for (int i = 0; i < frames && !QuitCalled; i++) Step(step); }

        /// <summary>One frame: time, physics and mouse messages, Start/Update, coroutines, LateUpdate, OnGUI, destroys.</summary>
        public static void Step(float step = 1 / 60f)
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            var at = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            if (Input.mouseDown[0]) GUI.press = at;
            if (Input.mouseUp[0]) GUI.click = at;

            Starts();
            Physics();
            Mouse();
            Starts();
            foreach (var mb in Live()) if (mb.started && Active(mb)) Call(mb, "Update");
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.afterFrame < frame && Time.time >= r.until) Resume(r);
            foreach (var mb in Live()) if (mb.started && Active(mb)) Call(mb, "LateUpdate");
            GUI.drawn.Clear();
            foreach (var mb in Live()) if (mb.started && Active(mb)) Call(mb, "OnGUI");
            GUI.click = null;

            pendingDestroy.AddRange(timedDestroy.Where(d => Time.time >= d.at).Select(d => d.obj));
            timedDestroy.RemoveAll(d => Time.time >= d.at);
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToList();
                pendingDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            Input.down.Clear(); Input.up.Clear(); Input.mouseDelta = Vector3.zero;
            Array.Clear(Input.mouseDown); Array.Clear(Input.mouseUp);
            if (pendingLevel != null) { string l = pendingLevel; pendingLevel = null; LoadScene(l); }
        }

        // Checked at each call, as Unity does: an earlier call this phase may have switched it off.
        static bool Active(MonoBehaviour mb) => mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy;
        static void Starts()
        {
            foreach (var mb in Live()) if (!mb.started && mb.enabled) { mb.started = true; Call(mb, "Start"); }
        }
        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => g.InScene).ToList();
        static IEnumerable<MonoBehaviour> Behaviours(GameObject go) => go.components.OfType<MonoBehaviour>().ToList();
        static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy).SelectMany(Behaviours).Where(b => !b.destroyed).ToList();
        internal static List<Collider> LiveColliders() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

        static void Physics()
        {
            // Physics runs once per frame here with that frame's deltaTime, whereas Unity steps it
            // at a fixed interval that may run zero or several times in one frame.
            float dt = Time.deltaTime;
            foreach (var rb in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                if (rb.useGravity) rb.velocity += new Vector3(0, -9.81f * dt, 0);
                rb.velocity *= Math.Max(0, 1 - rb.drag * dt);
                rb.transform.position += rb.velocity * dt;
            }
            var cols = LiveColliders();
            var boxes = cols.Select(c => { c.WorldBox(out var a, out var b); return (c, a, b); }).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (c1, a1, b1) = boxes[i]; var (c2, a2, b2) = boxes[j];
                    if (c1.gameObject == c2.gameObject) continue;
                    // Any two overlapping colliders raise trigger messages here, compared as
                    // world-aligned boxes, with no isTrigger flag or rigidbody needed; Unity sends
                    // trigger messages only when one collider is a trigger and a rigidbody is
                    // involved.
                    if (a1.x <= b2.x && a2.x <= b1.x && a1.y <= b2.y && a2.y <= b1.y && a1.z <= b2.z && a2.z <= b1.z) now.Add((c1, c2));
                }
            foreach (var p in now)
            {
                string m = touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter";
                Tell(p.Item1, m, p.Item2); Tell(p.Item2, m, p.Item1);
            }
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList())
                if (!p.Item1.destroyed && !p.Item2.destroyed) { Tell(p.Item1, "OnTriggerExit", p.Item2); Tell(p.Item2, "OnTriggerExit", p.Item1); }
            touching.Clear();
            touching.UnionWith(now);
        }
        static void Tell(Collider to, string message, Collider other)
        {
            if (to.destroyed || !to.gameObject.activeInHierarchy) return;
            foreach (var mb in Behaviours(to.gameObject)) Call(mb, message, other);
        }

        static void Mouse()
        {
            Collider over = null;
            var cam = Camera.main;
            if (cam != null && UnityEngine.Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out var hit, float.MaxValue)) over = hit.collider;
            if (over != mouseOver)
            {
                if (mouseOver != null) Tell(mouseOver, "OnMouseExit", null);
                if (over != null) Tell(over, "OnMouseEnter", null);
                mouseOver = over;
            }
            if (Input.mouseDown[0] && over != null) { mousePressed = over; Tell(over, "OnMouseDown", null); }
            if (Input.mouseUp[0] && mousePressed != null) { Tell(mousePressed, "OnMouseUp", null); mousePressed = null; }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (Active(mb)) Call(mb, "OnEnable");
        }
        internal static void Activate(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (var mb in Behaviours(go)) Wake(mb);
            foreach (var child in go.transform.children.ToList()) if (child.gameObject.activeSelf) Activate(child.gameObject);
        }
        internal static void Deactivate(GameObject go, bool wasActive)
        {
            if (!wasActive) return;
            routines.RemoveAll(r => r.owner.gameObject == go);
            foreach (var mb in Behaviours(go)) if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
            foreach (var child in go.transform.children.ToList()) Deactivate(child.gameObject, child.gameObject.activeSelf);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static MethodInfo Find(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(t, name)] = m;
        }

        /// <summary>Calls a message on a behaviour; a method returning IEnumerator starts as a coroutine.</summary>
        internal static void Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator e) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Fail(ex.InnerException); }
        }
        static void Fail(Exception ex)
        {
            Errors.Add(ex);
            if (Echo) Console.Error.WriteLine("Exception: " + ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace?.Split('\n').FirstOrDefault());
        }

        static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Resume(r);
        }
        static void Resume(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception ex) { Fail(ex); more = false; }
            if (!more || r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); return; }
            r.afterFrame = frame;
            // Any yielded value other than WaitForSeconds resumes the routine on the next frame,
            // so a yielded IEnumerator or Coroutine is not waited on as Unity waits for it to
            // finish.
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void Write(string line)
        {
            Lines.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                go.transform.SetParentRaw(null);
                foreach (var c in go.components) c.destroyed = true;
                go.destroyed = true;
                objects.Remove(go);
                routines.RemoveAll(r => r.owner.gameObject == go);
            }
            else
            {
                o.destroyed = true;
                if (o is Component c) { c.gameObject.components.Remove(c); routines.RemoveAll(r => r.owner == c); }
            }
        }

        /// <summary>Copies the whole hierarchy and every component's fields; references into the original point into the copy.</summary>
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            bool outer = building;
            building = true;
            GameObject copy = CloneTree(src, null, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            building = outer;
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            if (!outer) Activate(copy);
            return map[original];
        }
        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = go;
            go.transform.SetParentRaw(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.go = go;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in src.transform.children.ToList()) CloneTree(child.gameObject, go.transform, map);
            return go;
        }
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field is copied here, private ones included, unless it is
                    // NonSerialized or readonly, and lists and other non-Object references are
                    // shared rather than duplicated; Unity's Instantiate copies only serialized
                    // fields and gives the copy its own lists.
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
                    else if (v is Object[] arr && arr.Any(x => x != null && map.ContainsKey(x)))
                    {
                        var na = (Object[])arr.Clone();
                        for (int i = 0; i < na.Length; i++) if (na[i] != null && map.TryGetValue(na[i], out var m)) na[i] = m;
                        v = na;
                    }
                    f.SetValue(to, v);
                }
        }
    }
}
