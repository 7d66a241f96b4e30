// Stand-in for the Unity engine (UnityEngine), which can't be had here. It holds the types and
// members the game's scripts call, and runs them as Unity does: Awake/OnEnable/Start/Update/OnDisable,
// coroutines, Invoke, scene loading, prefabs copied by Instantiate, Resources and PlayerPrefs.
// The host (example/) builds the scenes and drives the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Host side of the engine: scenes in build order, frames, the Resources loader and the physics
    /// step that the host plays by its own rule.
    /// </summary>
    public static class Engine
    {
        public static Func<string, Object> resources;
        public static Action physics;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Routine> invokes = new List<Routine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
        internal static int building, assetDepth, activeScene, pendingScene = -1, frameCount;
        internal static float now;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public float wakeAt;
            public int frame;
        }

        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Loads a scene at once and runs its first frame, as the player does with the first scene.</summary>
        public static void StartScene(int index)
        {
            Load(index);
            FlushDestroys();
            Frame();
        }

        /// <summary>Makes objects as assets: they are not in the scene, get no calls and are not found.</summary>
        public static GameObject Asset(Func<GameObject> build)
        {
            assetDepth++;
            try
            {
                return build();
            }
            finally
            {
                assetDepth--;
            }
        }

        public static void Press(KeyCode key)
        {
            Input.down.Add(key);
        }

        public static void UseSaveFile(string path)
        {
            PlayerPrefs.Open(path);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame of 0.02 s before timeScale: pending Starts, the host's physics, Updates, due
        /// coroutines and invokes, then a pending scene load and the destroys.
        /// </summary>
        public static void Frame()
        {
            // Each frame is a fixed 0.02 s scaled by timeScale. Unity measures the real time since
            // the last frame instead.
            frameCount++;
            Time.deltaTime = 0.02f * Time.timeScale;
            now += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.awoken && !mb.started && Runs(mb))
                {
                    mb.started = true;
                    IEnumerator start = Call(mb, "Start") as IEnumerator;
                    if (start != null)
                    {
                        StartRoutine(mb, start);
                    }
                }
            }
            if (physics != null)
            {
                physics();
            }
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.started && Runs(mb))
                {
                    Call(mb, "Update");
                }
            }
            foreach (Routine r in routines.ToList())
            {
                if (r.frame != frameCount && r.wakeAt <= now + 0.0001f && routines.Contains(r))
                {
                    Step(r);
                }
            }
            foreach (Routine r in invokes.ToList())
            {
                if (r.wakeAt <= now + 0.0001f && invokes.Remove(r) && r.owner != null)
                {
                    Call(r.owner, r.method);
                }
            }
            foreach (AsyncOperation op in loads.ToList())
            {
                if (op.progress < 0.9f)
                {
                    op.progress = Math.Min(0.9f, op.progress + 0.3f);
                }
                else if (op.allowSceneActivation)
                {
                    loads.Remove(op);
                    op.progress = 1;
                    op.isDone = true;
                    pendingScene = op.scene;
                }
            }
            if (pendingScene >= 0)
            {
                int scene = pendingScene;
                pendingScene = -1;
                Load(scene);
            }
            FlushDestroys();
            Input.down.Clear();
        }

        /// <summary>Drops every object, scene, coroutine and saved value, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToList())
            {
                Kill(go);
            }
            scenes.Clear();
            routines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            loads.Clear();
            Resources.cache.Clear();
            pendingScene = -1;
            now = 0;
            Time.timeScale = 1;
            Input.down.Clear();
            PlayerPrefs.Open(null);
            resources = null;
            physics = null;
        }

        static bool Runs(MonoBehaviour mb)
        {
            return mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy;
        }

        internal static int SceneIndex(string name)
        {
            return scenes.FindIndex(scene => scene.Key == name);
        }

        static void Load(int index)
        {
            foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.kept).ToList())
            {
                Kill(go);
            }
            activeScene = index;
            building++;
            scenes[index].Value();
            building--;
            foreach (GameObject go in objects.ToList())
            {
                if (go.activeInHierarchy)
                {
                    Wake(go, true);
                }
            }
        }

        internal static GameObject Root(GameObject go)
        {
            return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
        }

        internal static IEnumerable<GameObject> Hierarchy(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform)
            {
                foreach (GameObject go in Hierarchy(child.gameObject))
                {
                    yield return go;
                }
            }
        }

        /// <summary>Awake (first time) and OnEnable of the object's behaviours; onlyNew skips awoken ones.</summary>
        internal static void Wake(GameObject go, bool onlyNew)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!go.activeInHierarchy)
                {
                    return;
                }
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
                else if (onlyNew)
                {
                    continue;
                }
                if (mb.enabled)
                {
                    Call(mb, "OnEnable");
                }
            }
        }

        internal static void Enable(GameObject root)
        {
            foreach (GameObject go in Hierarchy(root).ToList())
            {
                Wake(go, false);
            }
        }

        internal static void Disable(GameObject root)
        {
            foreach (GameObject go in Hierarchy(root).ToList())
            {
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (go.activeInHierarchy && mb.awoken && mb.enabled)
                    {
                        Call(mb, "OnDisable");
                    }
                }
            }
        }

        /// <summary>Calls a message method by name, public or private, as Unity does; exceptions are logged.</summary>
        internal static object Call(Component target, string method, params object[] args)
        {
            Tuple<Type, string, int> key = Tuple.Create(target.GetType(), method, args.Length);
            MethodInfo info;
            if (!methods.TryGetValue(key, out info))
            {
                for (Type type = key.Item1; info == null && type != typeof(Component); type = type.BaseType)
                {
                    info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                }
                methods[key] = info;
            }
            try
            {
                return info == null ? null : info.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            r.frame = frameCount;
            bool more;
            try
            {
                more = r.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            WaitForSeconds wait = more ? r.routine.Current as WaitForSeconds : null;
            r.wakeAt = now + (wait == null ? 0 : wait.seconds);
            if (!more)
            {
                routines.Remove(r);
            }
        }

        static void FlushDestroys()
        {
            foreach (Object target in destroyQueue.ToList())
            {
                Kill(target);
            }
            destroyQueue.Clear();
        }

        static void Kill(Object target)
        {
            GameObject go = target as GameObject;
            Component component = target as Component;
            if (go != null)
            {
                foreach (GameObject dead in Hierarchy(go).ToList())
                {
                    dead.destroyed = true;
                    dead.components.ForEach(c => c.destroyed = true);
                    objects.Remove(dead);
                }
                go.transform.SetParent(null, false);
            }
            else if (component != null)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
            routines.RemoveAll(r => r.owner.destroyed);
        }

        /// <summary>Instantiate: deep-copies the hierarchy, pointing references inside it at the copies.</summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            building++;
            GameObject copy = Clone(original, map);
            foreach (Component component in map.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(component, Remap(field.GetValue(component), map));
                    }
                }
            }
            building--;
            copy.name = original.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            if (building == 0 && copy.activeInHierarchy)
            {
                Enable(copy);
            }
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.active = original.active;
            copy.components.Clear();
            map[original] = copy;
            foreach (Component component in original.components)
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                MonoBehaviour mb = clone as MonoBehaviour;
                if (mb != null)
                {
                    mb.awoken = mb.started = false;
                }
                Transform transform = clone as Transform;
                if (transform != null)
                {
                    transform.children = new List<Transform>();
                    transform.parentTransform = null;
                    copy.transform = transform;
                }
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in original.transform)
            {
                Clone(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            object mapped;
            if (value is Object && map.TryGetValue(value, out mapped))
            {
                return mapped;
            }
            Events.UnityEventBase unityEvent = value as Events.UnityEventBase;
            if (unityEvent != null)
            {
                return unityEvent.Copy(target => Remap(target, map));
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                }
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }

        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            // Only a GameObject original works here. Any other Object, such as a component, fails
            // the cast and throws. Unity copies the component's object and returns the matching
            // component.
            return (T)(Object)Engine.Copy((GameObject)(Object)original, parent);
        }

        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // This marks the root of the given object's hierarchy as kept, so a child keeps its
            // whole tree. Unity honours this only for root objects and warns otherwise.
            Engine.Root(go).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;
        readonly bool isAsset;
        public string tag = "Untagged";

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            isAsset = Engine.assetDepth > 0;
            if (!isAsset)
            {
                Engine.objects.Add(this);
            }
            AddComponent<Transform>();
        }

        public Transform transform { get; internal set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        bool Live
        {
            get { return !isAsset && !destroyed && Engine.building == 0; }
        }

        /// <summary>A Transform-derived component replaces the object's transform.</summary>
        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            Transform newTransform = component as Transform;
            if (newTransform != null)
            {
                components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            if (Live && activeInHierarchy)
            {
                Engine.Wake(this, true);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            if (!value && Live && activeInHierarchy)
            {
                Engine.Disable(this);
            }
            active = value;
            if (!value)
            {
                Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            }
            else if (Live && activeInHierarchy)
            {
                Engine.Enable(this);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>Calls the method on every component of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A component without the method is skipped silently. Unity's default option requires
            // a receiver and logs an error when none has the method.
            foreach (Component component in components.ToList())
            {
                Engine.Call(component, methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no active object carries gives null, even if the tag was never defined.
            // Unity throws for a tag missing from its tag manager.
            return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.CompareTag(tag));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// This returns nothing, where Unity returns a Coroutine handle. The routine still runs its
        /// first step before this call returns, as in Unity.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }

        /// <summary>Stops only the coroutine running this same enumerator.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            Engine.routines.RemoveAll(r => r.routine == routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Routine { owner = this, method = methodName, wakeAt = Engine.now + time });
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
        }

        public Vector3 position
        {
            // World position is the sum of local positions up the parent chain, ignoring the
            // parents' rotation and scale, which Unity applies. Example: a parent at (1,0,0) with
            // a child at local (2,0,0) gives (3,0,0) even if the parent is turned.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            // Only the local rotation is kept. Parents' rotations are not combined into it as
            // Unity does.
            get { return localRotation; }
            set { localRotation = value; }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public void Translate(Vector3 translation)
        {
            // The step is added straight to localPosition, ignoring the object's own rotation.
            // Unity's default Space.Self turns the step by that rotation.
            localPosition = localPosition + translation;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0, 1);
        }

        public override string ToString()
        {
            return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    /// <summary>Held as Euler angles, which is all the scripts use.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity { get { return new Quaternion(); } }

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>The maximum is excluded; an empty range gives min.</summary>
        public static int Range(int min, int max)
        {
            return max > min ? source.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            // The maximum is never reached, because NextDouble stays below 1; Unity's float Range
            // includes max. Example: Range(2, 4) gives 2 up to just under 4.
            return min + (float)source.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        /// <summary>Asks the host's loader once per path; what it makes is an asset.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (!cache.TryGetValue(path, out asset))
            {
                Engine.assetDepth++;
                // The type argument is ignored: the host's loader gets only the path. Whatever it
                // returns, null included, is cached for that path, while Unity filters by type.
                // With no loader set, this call throws.
                asset = cache[path] = Engine.resources(path);
                Engine.assetDepth--;
            }
            return asset;
        }
    }

    /// <summary>Values live in memory; with a save file set by the host they are kept there as key=value lines.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Open(string path)
        {
            values.Clear();
            file = path;
            if (file != null && File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file).Where(line => line.Contains('=')))
                {
                    values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            // Every write rewrites the whole save file at once. Unity writes to disk only on Save
            // or when the application quits.
            Save();
        }

        public static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
            }
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("[browser] opening " + url);
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public float speed = 1;
        /// <summary>The last state played.</summary>
        public string state;

        public void SetInteger(string name, int value)
        {
            // Parameters are only stored and drive no transitions. The state changes only through
            // Play, unlike Unity's state machine.
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            integers.TryGetValue(name, out value);
            return value;
        }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // The force goes straight into velocity whatever the mode, with no mass, deltaTime or
            // constraints applied as Unity does. Example: AddForce((0,5,0), Force) from rest gives
            // velocity (0,5,0) at once.
            velocity = velocity + force;
        }
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class MeshCollider : Collider { }
    public class Renderer : Behaviour { }
    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component { }
    public class Camera : Behaviour { }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>A device: it prints what it plays instead of sounding it.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float volume = 1;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying is never cleared, since no clip ends here and there is no Stop. In Unity
            // it turns false when a clip without loop finishes.
            isPlaying = true;
            if (!mute)
            {
                Console.WriteLine("[audio] music: " + clip.name);
            }
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // volumeScale and volume are ignored. The clip's name is printed only when not muted.
            if (!mute)
            {
                Console.WriteLine("[audio] sound: " + clip.name);
            }
        }
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }
}
