// Stand-in for the Unity 4 player loop: the scene's objects, the frame (Start, Update, coroutines,
// Invoke, LateUpdate, end-of-frame Destroy and level loads), messages, Instantiate, and the driver
// (EngineDriver) through which the host (the start, the tests) runs frames and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly Stack<IEnumerator> m_routines = new Stack<IEnumerator>();
        internal object m_waiting_on;
        internal float m_resume_time;
        internal bool m_done;
        internal int m_step_frame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_routines.Push(routine); }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// isDone is always true and progress is always 1 here. In Unity, an asynchronous operation
        /// reports false and a progress below 1 until it finishes. A coroutine that yields one of
        /// these resumes on the next frame.
        /// </summary>
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }
    }

    internal static class Runtime
    {
        static readonly List<GameObject> ms_objects = new List<GameObject>();
        static readonly List<Coroutine> ms_coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> ms_invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
        static readonly List<Object> ms_destroy_queue = new List<Object>();
        internal static string ms_pending_level;
        internal static int ms_frame;

        internal static void register(GameObject go) { ms_objects.Add(go); }

        internal static List<GameObject> scene_objects()
        {
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject go in ms_objects)
                if (!go.m_destroyed && !go.m_is_asset) result.Add(go);
            return result;
        }

        // Messages: most-derived declaration first, public or private, with or without the argument.
        internal static MethodInfo find_method(Type type, string name, int parameter_count)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameter_count) return m;
            return null;
        }

        internal static bool call(Component target, string name, object argument, bool has_argument)
        {
            if (!(target is MonoBehaviour)) return false;
            MethodInfo m = find_method(target.GetType(), name, has_argument ? 1 : 0) ?? find_method(target.GetType(), name, has_argument ? 0 : 1);
            if (m == null) return false;
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type p = m.GetParameters()[0].ParameterType;
                args = new[] { has_argument ? argument : (p.IsValueType ? Activator.CreateInstance(p) : null) };
            }
            try
            {
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine) start_coroutine((MonoBehaviour)target, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static void awake_and_enable(Component c)
        {
            if (c.m_awoken || c.m_destroyed) return;
            c.m_awoken = true;
            call(c, "Awake", null, false);
            if (c is Behaviour b && b.enabled && !c.m_destroyed && c.gameObject.activeInHierarchy) call(c, "OnEnable", null, false);
        }

        static IEnumerable<GameObject> tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform)
                foreach (GameObject go in tree(child.gameObject)) yield return go;
        }

        internal static void activate_tree(GameObject root)
        {
            foreach (GameObject go in tree(root))
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components.ToArray())
                {
                    if (!c.m_awoken) awake_and_enable(c);
                    else if (c is Behaviour b && b.enabled) call(c, "OnEnable", null, false);
                }
            }
        }

        internal static void deactivate_tree(GameObject root)
        {
            foreach (GameObject go in tree(root))
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components.ToArray())
                    if (c.m_awoken && c is Behaviour b && b.enabled) call(c, "OnDisable", null, false);
            }
        }

        internal static Object instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // An original that is neither a GameObject nor a Component comes back as itself, not
            // copied. Unity's Instantiate clones any Object, such as a Material.
            if (source == null) return original;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = copy_tree(source, null, map);
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component c && !(c is Transform)) copy_fields(c, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.localPosition;
            copy.transform.localRotation = rotation ?? source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (copy.activeInHierarchy) activate_tree(copy);
            return original is Component oc ? (Object)map[oc] : copy;
        }

        static GameObject copy_tree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.m_active = source.m_active;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.set_parent_raw(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.m_game_object = copy;
                copy.m_components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform) copy_tree(child.gameObject, copy.transform, map);
            return copy;
        }

        static readonly HashSet<string> ms_engine_fields = new HashSet<string> { "m_game_object", "m_awoken", "m_started", "m_destroyed", "m_dont_destroy_on_load" };

        static void copy_fields(Component source, Component target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (ms_engine_fields.Contains(f.Name)) continue;
                    // As Unity serializes them: the engine's own state, public fields and [SerializeField] ones.
                    bool serialized = t.Assembly == typeof(Object).Assembly || (f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized) continue;
                    object value = f.GetValue(source);
                    if (value is Object o && map.TryGetValue(o, out object mapped)) value = mapped;
                    else if (value is Array array && !f.FieldType.GetElementType().IsValueType)
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out object me)) copy.SetValue(me, i);
                        value = copy;
                    }
                    else if (value is System.Collections.IList list && f.FieldType.IsGenericType)
                    {
                        System.Collections.IList copy = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
                        foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out object me) ? me : e);
                        value = copy;
                    }
                    else if (value is Material m) value = m.copy();
                    f.SetValue(target, value);
                }
        }

        internal static void queue_destroy(Object obj)
        {
            if (!ms_destroy_queue.Contains(obj)) ms_destroy_queue.Add(obj);
        }

        static void destroy_now(Object obj)
        {
            if (obj.m_destroyed) return;
            if (obj is GameObject go)
            {
                bool was_active = go.activeInHierarchy;
                foreach (Transform child in go.transform) destroy_now(child.gameObject);
                foreach (Component c in go.m_components.ToArray()) destroy_component(c, was_active);
                go.m_destroyed = true;
                go.transform.set_parent_raw(null);
                ms_objects.Remove(go);
            }
            else if (obj is Component c)
            {
                destroy_component(c, c.gameObject.activeInHierarchy);
                c.gameObject.m_components.Remove(c);
            }
            else obj.m_destroyed = true;
        }

        static void destroy_component(Component c, bool was_active)
        {
            if (c.m_destroyed) return;
            if (was_active && c.m_awoken)
            {
                if (c is Behaviour b && b.enabled) call(c, "OnDisable", null, false);
                call(c, "OnDestroy", null, false);
            }
            c.m_destroyed = true;
        }

        internal static Coroutine start_coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            ms_coroutines.Add(co);
            step(co);
            return co;
        }

        static bool waiting(Coroutine co)
        {
            switch (co.m_waiting_on)
            {
                case WaitForSeconds _: return Time.time < co.m_resume_time;
                case Coroutine other: return !other.m_done;
                default: return false;
            }
        }

        static void step(Coroutine co)
        {
            co.m_step_frame = ms_frame;
            while (co.m_routines.Count > 0)
            {
                IEnumerator top = co.m_routines.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; co.m_routines.Clear(); break; }
                if (!more) { co.m_routines.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { co.m_routines.Push(nested); continue; }
                co.m_waiting_on = current;
                if (current is WaitForSeconds wait) co.m_resume_time = Time.time + wait.m_seconds;
                if (current is Coroutine other && other.m_done) continue;
                return;
            }
            co.m_done = true;
            ms_coroutines.Remove(co);
        }

        internal static void invoke(MonoBehaviour target, string name, float delay)
        {
            ms_invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(target, new KeyValuePair<string, float>(name, Time.time + delay)));
        }

        static void for_each_running(Action<MonoBehaviour> action)
        {
            foreach (GameObject go in scene_objects())
                foreach (Component c in go.m_components.ToArray())
                    if (c is MonoBehaviour mb && mb.m_awoken && mb.is_running) action(mb);
        }

        internal static void run_frame()
        {
            Input.begin_frame();
            for_each_running(mb => { if (!mb.m_started) { mb.m_started = true; call(mb, "Start", null, false); } });
            for_each_running(mb => { if (mb.m_started) call(mb, "Update", null, false); });
            foreach (Coroutine co in ms_coroutines.ToArray())
            {
                if (co.m_done) continue;
                if (co.m_owner.m_destroyed || !co.m_owner.gameObject.activeInHierarchy) { co.m_done = true; ms_coroutines.Remove(co); continue; }
                if (co.m_step_frame != ms_frame && !waiting(co)) step(co);
            }
            foreach (var inv in ms_invokes.ToArray())
            {
                if (inv.Value.Value > Time.time + 1e-6f) continue;
                ms_invokes.Remove(inv);
                if (!inv.Key.m_destroyed && inv.Key.gameObject.activeInHierarchy) call(inv.Key, inv.Value.Key, null, false);
            }
            for_each_running(mb => { if (mb.m_started) call(mb, "LateUpdate", null, false); });
            end_of_frame();
            Input.end_frame();
            Time.advance();
            ms_frame++;
        }

        static void end_of_frame()
        {
            while (ms_destroy_queue.Count > 0)
            {
                Object[] queue = ms_destroy_queue.ToArray();
                ms_destroy_queue.Clear();
                foreach (Object o in queue) destroy_now(o);
            }
            if (ms_pending_level != null)
            {
                string level = ms_pending_level;
                ms_pending_level = null;
                foreach (GameObject go in scene_objects())
                    if (go.transform.parent == null && !go.m_dont_destroy_on_load) destroy_now(go);
                // Only the loaded level's name changes here, and no objects of that level are
                // created. Unity builds the scene's saved contents.
                Application.ms_loaded_level_name = level;
                // OnLevelWasLoaded gets 0 for every level in this stub, where Unity passes the
                // index of the level that was loaded.
                foreach (GameObject go in scene_objects())
                    if (go.activeInHierarchy)
                        foreach (Component c in go.m_components.ToArray())
                            if (c.m_awoken && !c.m_destroyed) call(c, "OnLevelWasLoaded", 0, true);
            }
        }

        internal static void send_to_all(string message)
        {
            foreach (GameObject go in scene_objects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.m_components.ToArray())
                        if (c.m_awoken && !c.m_destroyed) call(c, message, null, false);
        }

        internal static void reset()
        {
            foreach (GameObject go in ms_objects.ToArray())
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components) c.m_destroyed = true;
            }
            ms_objects.Clear();
            ms_coroutines.Clear();
            ms_invokes.Clear();
            ms_destroy_queue.Clear();
            ms_pending_level = null;
            Resources.ms_assets.Clear();
            ms_frame = 0;
            Application.ms_loaded_level_name = "";
            Application.ms_quit = false;
            Time.reset();
            Input.reset();
            lock (Debug.log) Debug.log.Clear();
        }
    }

    /// <summary>
    /// The host's part (the start and the tests): run frames, feed the mouse and keys, reset the
    /// world, and make prefabs (objects kept out of the scene, as assets are).
    /// </summary>
    public static class EngineDriver
    {
        public static void RunFrames(int count) { for (int i = 0; i < count; i++) Runtime.run_frame(); }

        public static bool RunUntil(Func<bool> condition, int max_frames)
        {
            for (int i = 0; i < max_frames; i++)
            {
                if (condition()) return true;
                Runtime.run_frame();
            }
            return condition();
        }

        public static void PressMouse(Vector3 screen_point) { Input.press(screen_point); }
        public static void ReleaseMouse(Vector3 screen_point) { Input.release(screen_point); }

        /// <summary>Moves the pointer (a held mouse drags) without pressing or releasing.</summary>
        public static void MoveMouse(Vector3 screen_point) { Input.move(screen_point); }

        /// <summary>The fingers on the screen from the next frame on (none after a reset).</summary>
        public static void SetTouches(params Touch[] touches) { Input.feed_touches(touches); }

        /// <summary>Presses, runs a frame, releases and runs another frame.</summary>
        public static void Click(Vector3 screen_point)
        {
            PressMouse(screen_point);
            RunFrames(1);
            ReleaseMouse(screen_point);
            RunFrames(1);
        }

        public static void PressKey(KeyCode key) { Input.press_key(key); }

        /// <summary>Takes a GameObject (and its children) out of the scene, as a prefab asset.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.m_is_asset = true;
            return go;
        }

        /// <summary>Puts a prefab in the Resources folder under path (scripts that load it get its components).</summary>
        public static void AddResource(string path, GameObject prefab) { Resources.ms_assets[path] = MakePrefab(prefab); }

        public static bool HasQuit { get { return Application.ms_quit; } }

        public static void ResetWorld() { Runtime.reset(); }
    }
}
