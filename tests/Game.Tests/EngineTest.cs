using System;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>Base of the tests: each starts on a fresh engine.</summary>
    public abstract class EngineTest : IDisposable
    {
        protected EngineTest() { EngineHost.Reset(); }
        public virtual void Dispose() { EngineHost.Reset(); }
    }
}
