// Stand-in for the Unity engine's player loop: the scene's objects, Start/Update/LateUpdate/
// FixedUpdate, messages by name, Invoke, coroutines, timed tweens, Instantiate and Destroy. Driven by
// StandIn.Host; not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float FixedStep = 0.02f;

        private class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        private class Tween
        {
            public Object owner;
            public string key;
            public Func<float, bool> step;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Tween> tweens = new List<Tween>();
        private static readonly List<(Object target, double due)> pendingDestroys = new List<(Object, double)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<Exception> errors = new List<Exception>();
        internal static readonly List<string> loadedScenes = new List<string>();
        internal static string activeScene = "";
        internal static int frame;
        internal static double scaledTime;
        internal static double realTime;
        private static double fixedAccumulator;
        private static readonly HashSet<Assembly> trackedAssemblies = new HashSet<Assembly>();
        private static readonly Dictionary<FieldInfo, object> initialStatics = new Dictionary<FieldInfo, object>();

        internal static void Reset()
        {
            objects.Clear();
            invocations.Clear();
            coroutines.Clear();
            tweens.Clear();
            pendingDestroys.Clear();
            errors.Clear();
            loadedScenes.Clear();
            activeScene = "";
            frame = 0;
            scaledTime = 0;
            realTime = 0;
            fixedAccumulator = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            PlayerPrefs.store.Clear();
            Application.language = Application.LanguageFromEnvironment();
            SocialConnector.SocialConnector.shared.Clear();
            foreach (KeyValuePair<FieldInfo, object> field in initialStatics)
            {
                field.Key.SetValue(null, field.Value is Array array ? array.Clone() : field.Value);
            }
        }

        // A new play starts with the scripts' static fields as they were first loaded, as the
        // engine's domain reload does: their first values are kept when a script type first enters.
        internal static void TrackStatics(Assembly assembly)
        {
            if (assembly == typeof(Engine).Assembly || !trackedAssemblies.Add(assembly)) return;
            foreach (Type type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsLiteral || field.IsInitOnly) continue;
                    object value = field.GetValue(null);
                    initialStatics[field] = value is Array array ? array.Clone() : value;
                }
            }
        }

        // Active objects of the scene, in creation order; prefab assets and destroyed objects are not.
        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(o => !o.destroyed && o.activeInHierarchy).ToList();
        }

        internal static GameObject Create(string name)
        {
            GameObject go = new GameObject(name);
            objects.Add(go);
            return go;
        }

        private static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return SceneObjects().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        // ---- the frame ----

        internal static void RunStarts()
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.started || !mb.enabled || mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                mb.started = true;
                Call(mb, "Start");
            }
        }

        internal static void Frame(float dt)
        {
            frame++;
            realTime += dt;
            scaledTime += dt * Time.timeScale;
            RunStarts();

            fixedAccumulator += dt;
            // Unity accumulates scaled time for fixed steps and gives FixedUpdate a Time.deltaTime
            // equal to the fixed step, whatever the timeScale, and does not call it at all when
            // timeScale is 0. This stub accumulates real dt and gives FixedUpdate 0.02 ×
            // timeScale. At timeScale 0 it still runs FixedUpdate every 0.02 s with a deltaTime of
            // 0, and at 0.5 it runs just as often with 0.01.
            while (fixedAccumulator >= FixedStep - 1e-6)
            {
                fixedAccumulator -= FixedStep;
                Time.deltaTime = FixedStep * Time.timeScale;
                Broadcast("FixedUpdate");
            }

            Time.deltaTime = dt * Time.timeScale;
            Broadcast("Update");
            RunInvocations();
            RunCoroutines(false);
            RunTweens(dt);
            Broadcast("LateUpdate");
            RunCoroutines(true);
            RunDestroys();
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, message);
            }
        }

        // Sends a message by name to every script on the object, private methods included.
        internal static void SendMessage(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour mb in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (!mb.destroyed) Call(mb, message, argument);
            }
        }

        private static MethodInfo FindMethod(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            }
            methodCache[(type, name)] = found;
            return found;
        }

        // An exception in a script is logged and recorded, and the loop goes on, as in the engine.
        private static void Call(MonoBehaviour mb, string name, object argument = null)
        {
            MethodInfo method = FindMethod(mb.GetType(), name);
            if (method == null) return;
            try
            {
                method.Invoke(mb, method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException);
            }
        }

        private static void Fail(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine("[script error] " + e.GetType().Name + ": " + e.Message);
        }

        // ---- Invoke ----

        internal static void Invoke(MonoBehaviour target, string method, float time)
        {
            invocations.Add(new Invocation { target = target, method = method, due = scaledTime + time });
        }

        // Invokes run on scaled time, also while the object is inactive; they end with the component.
        private static void RunInvocations()
        {
            foreach (Invocation call in invocations.ToList())
            {
                if (call.target.destroyed)
                {
                    invocations.Remove(call);
                    continue;
                }
                if (call.due > scaledTime + 1e-6) continue;
                invocations.Remove(call);
                Call(call.target, call.method);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner };
            co.routines.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        private static void Step(Coroutine co)
        {
            while (true)
            {
                IEnumerator top = co.routines.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Fail(e);
                    co.done = true;
                    return;
                }
                if (!more)
                {
                    co.routines.Pop();
                    if (co.routines.Count == 0)
                    {
                        co.done = true;
                        return;
                    }
                    continue;
                }
                object wait = top.Current;
                if (wait is IEnumerator nested)
                {
                    co.routines.Push(nested);
                    continue;
                }
                co.waitingOn = wait;
                co.resumeFrame = frame + 1;
                if (wait is WaitForSeconds seconds) co.resumeAt = scaledTime + seconds.seconds;
                if (wait is WaitForSecondsRealtime realtime) co.resumeAt = realTime + realtime.seconds;
                if (wait is WaitForEndOfFrame) co.resumeFrame = frame;
                return;
            }
        }

        private static bool Ready(Coroutine co, bool endOfFrame)
        {
            object wait = co.waitingOn;
            if (wait is WaitForEndOfFrame) return endOfFrame && frame >= co.resumeFrame;
            if (endOfFrame || frame < co.resumeFrame) return false;
            if (wait is WaitForSeconds) return scaledTime >= co.resumeAt - 1e-6;
            if (wait is WaitForSecondsRealtime) return realTime >= co.resumeAt - 1e-6;
            if (wait is Coroutine other) return other.done;
            return true;
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    coroutines.Remove(co);
                    continue;
                }
                if (Ready(co, endOfFrame)) Step(co);
                if (co.done) coroutines.Remove(co);
            }
        }

        // Deactivating an object stops the coroutines of its scripts and of its children's.
        internal static void StopCoroutinesUnder(GameObject root)
        {
            foreach (Coroutine co in coroutines)
            {
                for (Transform t = co.owner.transform; t is not null; t = t.parentTransform)
                {
                    if (ReferenceEquals(t.gameObject, root)) co.done = true;
                }
            }
        }

        internal static void StopCoroutinesOf(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines)
            {
                if (ReferenceEquals(co.owner, owner)) co.done = true;
            }
        }

        // ---- tweens (CrossFadeAlpha, iTween) ----

        // A new tween of the same kind on the same owner replaces the running one.
        internal static void AddTween(Object owner, string key, Func<float, bool> step)
        {
            tweens.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.key == key);
            tweens.Add(new Tween { owner = owner, key = key, step = step });
        }

        private static void RunTweens(float realDelta)
        {
            foreach (Tween tween in tweens.ToList())
            {
                if (tween.owner.destroyed || !tween.step(realDelta)) tweens.Remove(tween);
            }
        }

        // ---- Destroy ----

        internal static void Destroy(Object target, float delay)
        {
            if (target is null) return;
            pendingDestroys.Add((target, scaledTime + delay));
        }

        private static void RunDestroys()
        {
            foreach (var entry in pendingDestroys.ToList())
            {
                if (entry.due > scaledTime + 1e-6) continue;
                pendingDestroys.Remove(entry);
                if (entry.target is GameObject go) DestroyObject(go);
                if (entry.target is Component component && !component.destroyed)
                {
                    component.destroyed = true;
                    component.gameObject.components.Remove(component);
                }
            }
        }

        private static void DestroyObject(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToList()) DestroyObject(child.gameObject);
            go.destroyed = true;
            foreach (Component component in go.components) component.destroyed = true;
            if (go.transform.parentTransform is not null) go.transform.parentTransform.children.Remove(go.transform);
            objects.Remove(go);
        }

        // ---- Instantiate ----

        // Clones the object with its children and components. Public and [SerializeField] fields of
        // scripts (all fields of the engine's own components) are copied, and references into the
        // original's hierarchy are pointed at the clone's own parts.
        internal static Object Clone(Object original, Tuple<Vector3, Quaternion> placement)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            copy.name = source.name + "(Clone)";
            copy.transform.position = placement == null ? source.transform.position : placement.Item1;
            copy.transform.rotation = placement == null ? source.transform.rotation : placement.Item2;
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = Create(source.name);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform) continue;
                Component made = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(made);
                map[component] = made;
            }
            if (parent is not null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == engine;
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((field.Attributes & FieldAttributes.NotSerialized) != 0 || field.IsInitOnly) continue;
                    if (!engineType && !field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
                    field.SetValue(to, Remap(field.GetValue(from), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj) return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
            // Unity's Instantiate gives the clone its own copy of a serialized List. Here only
            // arrays are copied, so a List field, and any Object references inside it, stays
            // shared with the original and is not remapped.
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
