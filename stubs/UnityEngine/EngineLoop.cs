// Stand-in of the Unity engine (UnityEngine): only what SteamDWDLL calls, enough for its code to run.
// EngineLoop is NOT a Unity API: it is the stand-in's player loop, which the host program and the
// tests call once a frame (Unity's own player loop does this inside the engine).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly object sync = new object();
        static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        // Stand-in plumbing (not Unity): called once a frame after the Update messages; the DOTween
        // stand-in steps its tweens here.
        public static event Action<float> FrameHook;
        // Stand-in plumbing (not Unity): called by Reset, so that other stand-ins clear their state.
        public static event Action ResetHook;

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        // Runs one frame: Time advanced, OnApplicationFocus(true) once and Start once for each
        // active MonoBehaviour that existed when the frame began, Update, videos' prepare events,
        // the frame hook, coroutines, Invoke timers, LateUpdate, then the Destroy calls of the frame.
        public static void RunFrame(float deltaTime = 0.02f)
        {
            Time.Advance(deltaTime);
            MonoBehaviour[] snapshot;
            lock (sync) snapshot = behaviours.ToArray();

            foreach (MonoBehaviour b in snapshot)
            {
                if (!Eligible(b) || b.firstFrameDone) continue;
                b.firstFrameDone = true;
                SendMessage(b, "OnApplicationFocus", true);
            }
            foreach (MonoBehaviour b in snapshot)
            {
                if (!Eligible(b) || b.started) continue;
                b.started = true;
                object r = SendMessage(b, "Start");
                if (r is System.Collections.IEnumerator it && Eligible(b)) b.StartCoroutine(it);
            }
            foreach (MonoBehaviour b in snapshot)
                if (Eligible(b) && b.started) SendMessage(b, "Update");

            Video.VideoPlayer.StepAll();
            Action<float> hook = FrameHook;
            if (hook != null)
            {
                try { hook(deltaTime); }
                catch (Exception e) { Debug.LogException(e); }
            }

            StepCoroutines();
            RunInvokes();

            foreach (MonoBehaviour b in snapshot)
                if (Eligible(b) && b.started) SendMessage(b, "LateUpdate");

            RunDestroys();
        }

        // Not Unity: forgets every live object (they compare equal to null afterwards), coroutines,
        // Invoke timers, PlayerPrefs and Time, so that a test can boot again in the same process.
        public static void Reset()
        {
            GameObject[] all;
            lock (sync)
            {
                all = gameObjects.ToArray();
                gameObjects.Clear();
                behaviours.Clear();
                coroutines.Clear();
                invokes.Clear();
                pendingDestroy.Clear();
            }
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            Video.VideoPlayer.ResetAll();
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Action hook = ResetHook;
            if (hook != null) hook();
        }

        static bool Eligible(MonoBehaviour b)
        {
            return !b.destroyed && b.awoken && b.enabled && b.gameObject != null && b.gameObject.activeInHierarchy;
        }

        internal static void RegisterGameObject(GameObject g) { lock (sync) gameObjects.Add(g); }
        internal static void UnregisterGameObject(GameObject g) { lock (sync) gameObjects.Remove(g); }
        internal static void RegisterBehaviour(MonoBehaviour b) { lock (sync) behaviours.Add(b); }
        internal static void UnregisterBehaviour(MonoBehaviour b) { lock (sync) behaviours.Remove(b); }

        // Destroy takes effect at the end of the frame (or of the next frame, when called between frames).
        internal static void QueueDestroy(Object obj)
        {
            lock (sync) pendingDestroy.Add(obj);
        }

        static void RunDestroys()
        {
            Object[] due;
            lock (sync) { due = pendingDestroy.ToArray(); pendingDestroy.Clear(); }
            foreach (Object o in due)
            {
                try { if (Object.IsAlive(o)) o.DestroyNow(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        // Finds a method by name on the type or its bases, public or private, with that many parameters.
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            string key = type.FullName + ":" + name + ":" + paramCount;
            lock (methodCache)
            {
                if (methodCache.TryGetValue(key, out MethodInfo cached)) return cached;
                MethodInfo found = null;
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length == paramCount) { found = m; break; }
                methodCache[key] = found;
                return found;
            }
        }

        // Calls a message method if the behaviour has one; an exception is logged, as Unity does.
        internal static object SendMessage(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), name, args.Length);
            if (m == null || m.DeclaringType.Assembly == typeof(EngineLoop).Assembly) return null;
            try { return m.Invoke(b, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        internal static void AddCoroutine(Coroutine c) { lock (sync) coroutines.Add(c); }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            lock (sync)
                foreach (Coroutine c in coroutines)
                    if (c.owner == (object)owner && match(c)) c.Stop();
        }

        static void StepCoroutines()
        {
            Coroutine[] snapshot;
            lock (sync)
            {
                coroutines.RemoveAll(c => c.done);
                snapshot = coroutines.ToArray();
            }
            foreach (Coroutine c in snapshot)
            {
                if (c.done) continue;
                if (!Object.IsAlive(c.owner) || !c.owner.gameObject.activeInHierarchy) { c.Stop(); continue; }
                if (c.Ready()) c.Advance();
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            lock (sync) invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time });
        }

        internal static void CancelInvoke(MonoBehaviour owner)
        {
            lock (sync) invokes.RemoveAll(e => e.owner == (object)owner);
        }

        static void RunInvokes()
        {
            List<InvokeEntry> due = new List<InvokeEntry>();
            lock (sync)
            {
                foreach (InvokeEntry e in invokes) if (e.due <= Time.time) due.Add(e);
                foreach (InvokeEntry e in due) invokes.Remove(e);
            }
            foreach (InvokeEntry e in due)
            {
                if (!Object.IsAlive(e.owner)) continue;
                MethodInfo m = FindMethod(e.owner.GetType(), e.method, 0);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called."); continue; }
                try { m.Invoke(e.owner, null); }
                catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            }
        }
    }
}
