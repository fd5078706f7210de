// Stand-in for Unity's player loop, and the host's part that a scene file and the player would play: the build's scene
// list, one call that runs a frame, mouse and key presses, prefabs and a record of one-shot sounds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<AudioClip> oneShots = new List<AudioClip>();
        public static string scene { get; private set; }
        public static bool quit;
        public static float frameSeconds = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
        internal static string nextScene;
        internal static bool mouseDown;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;
        static bool building;

        public static void Click() => mouseDown = true;
        public static void Press(KeyCode key) => keys.Add(key);

        // An object outside the scene: never active, found or updated, only copied.
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        // Starts, updates, moves bodies, resumes coroutines, then destroys and loads what was asked for.
        public static void RunFrame()
        {
            frame++;
            // Every frame lasts exactly frameSeconds before scaling, unlike Unity, where deltaTime
            // follows the real time between frames.
            Time.deltaTime = frameSeconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<Component> live = Active().SelectMany(g => g.components).ToList();
            List<MonoBehaviour> behaviours = live.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                Call(b, "Update");
            // Bodies move by velocity times the scaled frame time once per frame, after Update;
            // Unity moves them in fixed physics steps that run before Update.
            foreach (Rigidbody2D body in live.OfType<Rigidbody2D>())
                body.transform.position += body.velocity * Time.deltaTime;
            foreach (Coroutine c in routines.ToList())
                if (!c.stopped && c.owner != null && frame >= c.wakeFrame && Time.time >= c.wakeTime)
                    Step(c);
            routines.RemoveAll(c => c.stopped || c.owner == null);
            Flush();
            if (nextScene != null)
                Load();
            mouseDown = false;
            keys.Clear();
        }

        // Clears every object, coroutine, preference and setting, for a fresh start.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList())
                Kill(g);
            routines.Clear();
            doomed.Clear();
            oneShots.Clear();
            keys.Clear();
            PlayerPrefs.DeleteAll();
            nextScene = scene = null;
            quit = mouseDown = AudioListener.pause = false;
            Time.time = 0f;
            Time.timeScale = 1f;
        }

        static void Load()
        {
            scene = nextScene;
            nextScene = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                Kill(g);
            building = true;
            scenes[scene]();
            building = false;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList())
                Wake(g);
            Flush();
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);

        // Awake, once, on each behaviour of an active object and its active children.
        internal static void Wake(GameObject g)
        {
            // While a scene or a copy is being built, Awake waits until building ends. Unity calls
            // Awake inside AddComponent and Instantiate for an active object, before any fields
            // set afterwards are in place.
            if (building || !g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (Transform child in g.transform.children.ToList())
                Wake(child.gameObject);
        }

        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
                methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
                c.stopped = true;
            else if (c.routine.Current is WaitForSeconds wait)
                (c.wakeFrame, c.wakeTime) = (0, Time.time + wait.seconds);
            else
                (c.wakeFrame, c.wakeTime) = (frame + 1, 0f);
        }

        static void Flush()
        {
            foreach (var d in doomed.Where(d => d.time <= Time.time).ToList())
            {
                doomed.Remove(d);
                if (d.obj is GameObject g) Kill(g);
                else if (d.obj is Component c) c.gameObject.components.Remove(c);
            }
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform child in g.transform.children.ToList())
                Kill(child.gameObject);
            g.transform.SetParent(null);
        }

        // Copies the object, its children and their components' public and serialized fields; a field that points
        // inside the copied object points at the copy's part.
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = Clone(original, null, map);
            foreach (KeyValuePair<object, object> pair in map.Where(p => p.Key is Component))
                for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        {
                            object value = f.GetValue(pair.Key);
                            f.SetValue(pair.Value, value is UI.Button.ButtonClickedEvent e ? e.Copy(map) : value != null && map.TryGetValue(value, out object inner) ? inner : value);
                        }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            building = wasBuilding;
            Wake(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            copy.transform.SetParent(parent);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
            {
                Component made = (Component)Activator.CreateInstance(c.GetType());
                made.gameObject = copy;
                copy.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
