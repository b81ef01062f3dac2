// Stand-in for the Unity engine's MonoBehaviour, coroutines and yield instructions. The messages
// (Awake, OnEnable, Start, Update, ...) are sent by EngineHost's frame loop as Unity sends them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// MonoBehaviour keeps its coroutines and pending Invoke calls in lists that EngineHost steps
    /// each frame. StartCoroutine advances the new coroutine once straight away. A Coroutine holds
    /// a stack of enumerators, what it is waiting on, and its resume time and yield frame.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken, m_EnableCalled, m_Started, m_StartQueued;
        [NonSerialized] internal List<Coroutine> m_Coroutines = new List<Coroutine>();
        [NonSerialized] internal List<EngineHost.InvokeEntry> m_Invokes = new List<EngineHost.InvokeEntry>();

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            m_Coroutines.Add(c);
            EngineHost.Advance(c);
            return c;
        }
        public void StopAllCoroutines() { foreach (var c in m_Coroutines.ToArray()) c.Stop(); }

        public void Invoke(string methodName, float time) => m_Invokes.Add(new EngineHost.InvokeEntry(methodName, Time.time + time));
        public void CancelInvoke(string methodName) => m_Invokes.RemoveAll(i => i.Method == methodName);
    }

    public class YieldInstruction
    {
        /// <summary>True while a coroutine that yielded this must go on waiting.</summary>
        internal virtual bool KeepWaiting => false;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Waiting;
        internal float m_ResumeTime;
        internal int m_YieldFrame;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }
        internal void Stop()
        {
            m_Done = true;
            m_Owner?.m_Coroutines.Remove(this);
        }
        internal override bool KeepWaiting => !m_Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
}
