// Stand-in for Unity's UnityEngine.Events: UnityAction and UnityEvent with runtime listeners and
// persistent calls. Runtime listeners are [NonSerialized] (an Instantiate'd copy starts without
// them, as in Unity); persistent calls (target object + method name, wired in a prefab) are copied
// by Instantiate with the target pointing into the clone.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    /// <summary>A call wired in the inspector: a method of a target object, called with the event's arguments.</summary>
    [Serializable]
    internal sealed class PersistentCall
    {
        public Object target;
        public string methodName;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        [NonSerialized] internal List<Delegate> m_Listeners = new List<Delegate>();

        public int GetPersistentEventCount() => m_PersistentCalls.Count;
        public string GetPersistentMethodName(int index) => m_PersistentCalls[index].methodName;
        public Object GetPersistentTarget(int index) => m_PersistentCalls[index].target;
        public void RemoveAllListeners() => m_Listeners.Clear();

        /// <summary>Host side: wires a persistent call from a delegate on a scene object's method.</summary>
        internal void AddPersistent(Delegate call) =>
            m_PersistentCalls.Add(new PersistentCall { target = call.Target as Object, methodName = call.Method.Name });

        protected void AddDelegate(Delegate d) { if (d != null) m_Listeners.Add(d); }
        protected void RemoveDelegate(Delegate d) => m_Listeners.Remove(d);

        /// <summary>Calls the persistent calls, then the runtime listeners; a listener's exception goes to the caller.</summary>
        protected void InvokeAll<TDelegate>(object[] args, Action<TDelegate> call) where TDelegate : Delegate
        {
            foreach (var pc in m_PersistentCalls.ToArray())
            {
                if (!pc.target) continue;
                var m = FindMethod(pc.target.GetType(), pc.methodName, args.Length);
                if (m == null) continue;
                try { m.Invoke(pc.target, m.GetParameters().Length == 0 ? null : args); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw(); }
            }
            foreach (var d in m_Listeners.ToArray()) call((TDelegate)d);
        }

        static MethodInfo FindMethod(Type t, string name, int argc)
        {
            for (; t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && (m.GetParameters().Length == argc || m.GetParameters().Length == 0)) return m;
            return null;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddDelegate(call);
        public void RemoveListener(UnityAction call) => RemoveDelegate(call);
        public void Invoke() => InvokeAll<UnityAction>(new object[0], d => d());
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddDelegate(call);
        public void RemoveListener(UnityAction<T0> call) => RemoveDelegate(call);
        public void Invoke(T0 arg0) => InvokeAll<UnityAction<T0>>(new object[] { arg0 }, d => d(arg0));
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => AddDelegate(call);
        public void RemoveListener(UnityAction<T0, T1> call) => RemoveDelegate(call);
        public void Invoke(T0 arg0, T1 arg1) => InvokeAll<UnityAction<T0, T1>>(new object[] { arg0, arg1 }, d => d(arg0, arg1));
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => AddDelegate(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => RemoveDelegate(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) => InvokeAll<UnityAction<T0, T1, T2>>(new object[] { arg0, arg1, arg2 }, d => d(arg0, arg1, arg2));
    }
}
