// Stand-in for Unity's UnityEngine.Events: UnityAction and UnityEvent with runtime listeners.
// Runtime listeners are [NonSerialized] (an Instantiate'd copy starts without them, as in Unity).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] internal List<Delegate> m_Listeners = new List<Delegate>();

        public void RemoveAllListeners() => m_Listeners.Clear();

        protected void AddDelegate(Delegate d) { if (d != null) m_Listeners.Add(d); }

        /// <summary>Calls the runtime listeners; a listener's exception goes to the caller.</summary>
        protected void InvokeAll<TDelegate>(Action<TDelegate> call) where TDelegate : Delegate
        {
            foreach (var d in m_Listeners.ToArray()) call((TDelegate)d);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddDelegate(call);
        public void Invoke() => InvokeAll<UnityAction>(d => d());
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddDelegate(call);
        public void Invoke(T0 arg0) => InvokeAll<UnityAction<T0>>(d => d(arg0));
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => AddDelegate(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) => InvokeAll<UnityAction<T0, T1, T2>>(d => d(arg0, arg1, arg2));
    }
}
