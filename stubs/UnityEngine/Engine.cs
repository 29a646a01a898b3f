// Stand-in for the Unity engine's player loop. Not part of Unity's API: the host drives the game
// through this class (scenes, frames, prefabs), and the other stand-ins hook onto its frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static int deferWaking;
        static string pendingScene;
        static GameObject mouseTarget;

        // Host: the fixed frame length in unscaled seconds.
        public static float frameDelta = 1f / 60f;
        // Host: the scene that is loaded, and how many script exceptions have been logged.
        public static string sceneName { get; private set; }
        public static int exceptionCount { get; private set; }

        // Raised once a frame after every Update has run (per-frame libraries hook here).
        public static event Action onFrame;

        // Host: registers a scene builder; the order of registration is the build order.
        public static void RegisterScene(string name, Action build) => scenes.Add(new KeyValuePair<string, Action>(name, build));

        public static int SceneIndex(string name) => scenes.FindIndex(s => s.Key == name);
        internal static void RequestLoad(string name) => pendingScene = name;
        internal static string SceneName(int index) => scenes[index].Key;

        // Host: unloads the scene (OnDestroy runs) and builds the named one; its objects wake once all exist.
        public static void LoadScene(string name)
        {
            int index = SceneIndex(name);
            if (index < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
            pendingScene = null;
            mouseTarget = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent is null && !go.destroyed) DestroyNow(go);
            pendingDestroys.Clear();
            sceneName = name;
            deferWaking++;
            try { scenes[index].Value(); }
            finally { deferWaking--; }
            WakeAll();
        }

        // Host: marks a built object (and its children) as a prefab, held outside the scene.
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.isPrefab = true;
                objects.Remove(t.gameObject);
                behaviours.RemoveAll(b => b.gameObject == t.gameObject);
            }
            return go;
        }

        // Host: the active root objects of the scene, in creation order.
        public static GameObject[] Roots() => objects.Where(o => o.transform.parent is null && !o.destroyed).ToArray();
        internal static int RootIndex(Transform t) => Array.IndexOf(Roots(), t.gameObject);

        // Host: runs one frame in the engine's order.
        public static void Frame()
        {
            Time.Advance(frameDelta);
            Input.BeginFrame();
            MouseMessages();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Runs(mb) && mb.started) Call(mb, "Update");
            onFrame?.Invoke();
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.destroyed) continue;
                foreach (var inv in mb.invokes.ToArray())
                    if (inv.Value <= Time.time && mb.invokes.Remove(inv)) Call(mb, inv.Key);
                if (!mb.gameObject.activeInHierarchy) { mb.coroutines.Clear(); continue; }
                foreach (Coroutine c in mb.coroutines.ToArray()) Guard(c.Step);
                mb.coroutines.RemoveAll(c => c.done);
            }
            // Physics steps once a frame by that frame's deltaTime, after Update and the
            // coroutines. Unity steps it in fixed-length steps before Update.
            if (Physics2D.autoSimulation && Time.deltaTime > 0) Physics2D.Simulate(Time.deltaTime);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Runs(mb) && mb.started) Call(mb, "LateUpdate");
            foreach (var d in pendingDestroys.ToArray())
                if (d.Value <= Time.time && pendingDestroys.Remove(d)) DestroyNow(d.Key);
            if (pendingScene != null) LoadScene(pendingScene);
        }

        // Host: runs the given seconds of frames.
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / frameDelta);
            for (int i = 0; i < frames; i++) Frame();
        }

        // Host: the application quits (its input ended).
        public static void Quit()
        {
            // Only OnApplicationQuit runs here. Unity also calls OnDisable and OnDestroy on the
            // scene's behaviours when the application quits.
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.awoken) Call(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;

        internal static void Created(GameObject go) => objects.Add(go);

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.gameObject.isPrefab) return;
            behaviours.Add(mb);
            if (deferWaking == 0 && c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        static void WakeAll()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.isPrefab) return;
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (mb.gameObject.activeInHierarchy != nowActive) continue;
                if (nowActive && !mb.awoken) { if (deferWaking == 0) Wake(mb); }
                else if (mb.awoken && mb.enabled) Call(mb, nowActive ? "OnEnable" : "OnDisable");
            }
        }

        static MethodInfo FindMethod(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            return methodCache[key] = found;
        }

        // Calls a lifecycle or message method found by name, private ones too, as Unity does.
        internal static bool Call(Component c, string name, object[] args = null)
        {
            MethodInfo m = FindMethod(c.GetType(), name, args?.Length ?? 0);
            if (m == null) return false;
            Guard(() => m.Invoke(c, args));
            return true;
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                exceptionCount++;
                string where = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
                Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + where);
            }
        }

        internal static bool Send(GameObject go, string name, object value, bool hasValue, bool requireReceiver = true)
        {
            if (!go || !go.activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                    received |= hasValue ? Call(c, name, new[] { value }) || Call(c, name) : Call(c, name) || Call(c, name, new object[] { null });
            if (!received && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
            return received;
        }

        internal static GameObject Find(string name)
        {
            // A leading slash is trimmed away, so "/A/B" also matches an A that has a parent. In
            // Unity, a leading slash requires the first name to be a root object.
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i > 0 && !(t.parent is null) && t.parent.name == parts[i - 1]) { t = t.parent; i--; }
                if (i == 0) return go;
            }
            return null;
        }

        /// <summary>
        /// Here a tag that no active object has gives null, whether or not the tag is defined.
        /// Unity throws for a tag that is not defined.
        /// </summary>
        internal static GameObject FindWithTag(string tag) => objects.FirstOrDefault(o => !o.destroyed && o.tag == tag && o.activeInHierarchy);

        internal static IEnumerable<T> SceneComponents<T>() where T : Component =>
            objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => !c.destroyed).ToArray();

        internal static void Destroy(Object obj, float delay)
        {
            if (!obj) return;
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                if (!(go.transform.parent is null)) go.transform.parent.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                    if (mb.awoken) Call(mb, "OnDestroy");
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // Copies an object with its children and components; references inside the copy point at the copies.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is Component comp)
                return Clone(comp.gameObject, position, rotation) is GameObject copy ? copy.components[comp.gameObject.components.IndexOf(comp)] : null;
            // Any object other than a GameObject, a component or a material comes back as the same
            // object, not a copy. Unity's Instantiate copies any Object, such as a
            // ScriptableObject.
            if (!(original is GameObject source)) return original is Material m ? new Material(m) : original;
            var map = new Dictionary<Object, Object>();
            deferWaking++;
            GameObject clone;
            try
            {
                clone = CloneTree(source, null, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            finally { deferWaking--; }
            clone.name = source.name + "(Clone)";
            clone.transform.position = position ?? source.transform.position;
            clone.transform.rotation = rotation ?? source.transform.rotation;
            if (deferWaking == 0)
                foreach (var pair in map)
                    if (pair.Value is MonoBehaviour mb && mb.gameObject.activeInHierarchy) Wake(mb);
            return clone;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            if (!source.activeSelf) copy.SetActive(false);
            if (parent != null) copy.transform.SetParent(parent, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
                if (!(c is Transform) && !c.destroyed) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                if (!child.destroyed) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        // The collider under the mouse that is nearest the camera gets the mouse messages.
        static void MouseMessages()
        {
            // Only OnMouseDown, OnMouseDrag and OnMouseUp are sent, and only for 2D colliders
            // under the left button. Unity also sends OnMouseEnter, OnMouseOver, OnMouseExit and
            // OnMouseUpAsButton.
            if (Input.GetMouseButtonDown(0))
            {
                Camera cam = Camera.main;
                mouseTarget = null;
                if (cam == null) return;
                Vector2 p = cam.ScreenToWorldPoint(Input.mousePosition);
                float nearest = float.MaxValue;
                foreach (Collider2D c in SceneComponents<Collider2D>())
                    if (c.enabled && c.OverlapPoint(p) && c.transform.position.z <= nearest) { nearest = c.transform.position.z; mouseTarget = c.gameObject; }
                if (mouseTarget) Send(mouseTarget, "OnMouseDown", null, false, false);
            }
            else if (Input.GetMouseButton(0) && mouseTarget) Send(mouseTarget, "OnMouseDrag", null, false, false);
            else if (Input.GetMouseButtonUp(0) && mouseTarget) { Send(mouseTarget, "OnMouseUp", null, false, false); mouseTarget = null; }
        }
    }
}
