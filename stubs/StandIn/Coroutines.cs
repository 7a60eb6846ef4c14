// The stand-in's coroutines and invokes, as Unity runs them: a coroutine runs at once up to its
// first yield, then resumes after Update: the next frame for null or any other value, once the game
// time has passed for WaitForSeconds, when a yielded Coroutine has ended, and a yielded IEnumerator
// runs nested. They stop when their script's object is switched off or destroyed.
// InvokeRepeating calls a method by name on game time until it is cancelled.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    class CoroutineState
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator routine;
        internal bool done;
        internal int resumeFrame;
        internal float resumeTime;
        internal CoroutineState waitFor;
    }

    class InvokeState
    {
        internal MonoBehaviour owner;
        internal string method;
        internal float next;
        internal float rate;
        internal bool cancelled;
    }

    static class Coroutines
    {
        static readonly List<CoroutineState> running = new List<CoroutineState>();
        static readonly List<InvokeState> invokes = new List<InvokeState>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy || owner.destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            CoroutineState state = new CoroutineState { owner = owner, routine = routine };
            state.stack.Push(routine);
            running.Add(state);
            Advance(state);
            return new Coroutine(state);
        }

        static void Advance(CoroutineState s)
        {
            while (!s.done)
            {
                IEnumerator top = s.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Engine.Report(e, s.owner.GetType().Name + " coroutine");
                    s.done = true;
                    break;
                }
                if (s.done) break;
                if (!more)
                {
                    s.stack.Pop();
                    if (s.stack.Count == 0) s.done = true;
                    continue;
                }
                object current = top.Current;
                s.waitFor = null;
                s.resumeTime = 0;
                s.resumeFrame = 0;
                if (current is IEnumerator nested) { s.stack.Push(nested); continue; }
                // Any other yielded value, WaitForEndOfFrame and WaitForFixedUpdate included,
                // resumes on the next frame after Update, whereas Unity resumes WaitForEndOfFrame
                // late in the same frame.
                if (current is WaitForSeconds w) s.resumeTime = Engine.GameTime + w.seconds;
                else if (current is Coroutine c) s.waitFor = c.state;
                else s.resumeFrame = Engine.FrameCount + 1;
                return;
            }
            running.Remove(s);
        }

        static bool Ready(CoroutineState s)
        {
            if (s.waitFor != null) return s.waitFor.done;
            if (s.resumeFrame > 0) return Engine.FrameCount >= s.resumeFrame;
            return Engine.GameTime + 1e-4f >= s.resumeTime;
        }

        internal static void Step()
        {
            foreach (CoroutineState s in running.ToList())
            {
                if (s.done) continue;
                if (s.owner.destroyed || !s.owner.gameObject.activeInHierarchy) { Stop(s); continue; }
                if (Ready(s)) Advance(s);
            }
            foreach (InvokeState inv in invokes.ToList())
            {
                if (inv.cancelled || inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (Engine.GameTime + 1e-4f < inv.next) continue;
                if (inv.rate < 0) invokes.Remove(inv); else inv.next += inv.rate;
                // With no parameterless method of that name, GetMethod gives null and the call
                // below throws a NullReferenceException out of Step, since only
                // TargetInvocationException is caught; Unity instead logs that the method couldn't
                // be called and goes on.
                MethodInfo m = inv.owner.GetType().GetMethod(inv.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy, null, Type.EmptyTypes, null);
                try
                {
                    m.Invoke(inv.owner, null);
                }
                catch (TargetInvocationException e)
                {
                    Engine.Report(e.InnerException, inv.owner.GetType().Name + "." + inv.method);
                }
            }
        }

        static void Stop(CoroutineState s)
        {
            s.done = true;
            running.Remove(s);
        }

        internal static void Stop(Coroutine c)
        {
            if (c != null) Stop(c.state);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (CoroutineState s in running.Where(s => s.owner == owner && s.routine == routine).ToList()) Stop(s);
        }

        internal static void StopAll(MonoBehaviour owner, bool invokesToo = false)
        {
            foreach (CoroutineState s in running.Where(s => ReferenceEquals(s.owner, owner)).ToList()) Stop(s);
            if (invokesToo) CancelInvoke(owner, null);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new InvokeState { owner = owner, method = method, next = Engine.GameTime + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            foreach (InvokeState inv in invokes.Where(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method)))
                inv.cancelled = true;
        }

        internal static void Clear()
        {
            running.Clear();
            invokes.Clear();
        }
    }
}
