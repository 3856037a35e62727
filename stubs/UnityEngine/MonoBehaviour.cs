// Stand-in of the Unity engine (UnityEngine): only what SteamDWDLL calls, enough for its code to run.
// MonoBehaviour with its messages (found by reflection, public or private, as Unity does),
// coroutines and Invoke timers; the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        [NonSerialized] internal bool firstFrameDone;

        internal override void OnAttached()
        {
            EngineLoop.RegisterBehaviour(this);
            if (gameObject.activeInHierarchy) BecameActive();
        }

        void BecameActive()
        {
            if (!awoken)
            {
                awoken = true;
                EngineLoop.SendMessage(this, "Awake");
                if (destroyed) return;
            }
            if (enabled) EngineLoop.SendMessage(this, "OnEnable");
        }

        internal void OnHierarchyActiveChanged(bool nowActive)
        {
            if (destroyed) return;
            if (nowActive) BecameActive();
            else
            {
                if (enabled && awoken) EngineLoop.SendMessage(this, "OnDisable");
                StopAllCoroutines();
            }
        }

        internal override void OnEnabledChanged(bool value)
        {
            if (destroyed || !awoken || gameObject == null || !gameObject.activeInHierarchy) return;
            EngineLoop.SendMessage(this, value ? "OnEnable" : "OnDisable");
        }

        internal override void DestroyComponent(bool wasActive)
        {
            if (destroyed) return;
            if (wasActive && enabled && awoken) EngineLoop.SendMessage(this, "OnDisable");
            if (awoken) EngineLoop.SendMessage(this, "OnDestroy");
            StopAllCoroutines();
            EngineLoop.CancelInvoke(this);
            destroyed = true;
            EngineLoop.UnregisterBehaviour(this);
        }

        // Coroutines: the first step runs at once, as in Unity.
        internal Coroutine StartCoroutine(IEnumerator routine) { return CanStart() ? StartRoutine(routine) : null; }
        // The method is found by name, public or private, as Unity does.
        public Coroutine StartCoroutine(string methodName) { return StartNamed(methodName, false, null); }
        public Coroutine StartCoroutine(string methodName, object value) { return StartNamed(methodName, true, value); }

        Coroutine StartNamed(string methodName, bool withArg, object value)
        {
            MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, withArg ? 1 : 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!CanStart()) return null;
            object r;
            try { r = m.Invoke(this, withArg ? new object[] { value } : null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            return r is IEnumerator it ? StartRoutine(it) : null;
        }

        bool CanStart()
        {
            if (destroyed || gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return false;
            }
            return true;
        }

        Coroutine StartRoutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(this, routine);
            EngineLoop.AddCoroutine(c);
            c.Advance();
            return c;
        }

        internal void StopAllCoroutines() { EngineLoop.StopCoroutines(this, c => true); }

        // Runs the method (public or private) once Time.time has gone on by that many seconds.
        public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitOn;
        int yieldFrame;
        float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Stop() { done = true; stack.Clear(); }

        // Whether the coroutine may take its next step now: never in the frame it yielded in;
        // null (or any other value) waits one frame, WaitForSeconds by Time.time, WWW and
        // AsyncOperation until done, a Coroutine until it has finished.
        internal bool Ready()
        {
            if (done || Time.frameCount <= yieldFrame) return false;
            switch (waitOn)
            {
                case null: return true;
                case WaitForSeconds _: return Time.time >= resumeTime;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                case CustomYieldInstruction cy: return !cy.keepWaiting;
                default: return true;
            }
        }

        internal void Advance()
        {
            while (!done)
            {
                if (!Object.IsAlive(owner)) { Stop(); return; }
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) { done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitOn = y;
                yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) resumeTime = Time.time + w.seconds;
                return;
            }
        }
    }
}
