// Stand-in for the Unity engine (UnityEngine): MonoBehaviour - coroutines, yield instructions, Invoke.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    /// <summary>
    /// Not a yield instruction here, while Unity's WaitUntil derives from CustomYieldInstruction.
    /// </summary>
    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal double resumeAt;
        internal int stepFrame;
        internal bool done;
        internal Coroutine waiter;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.StartCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Runtime.StopCoroutines(this, co => co.routine == routine); }
        public void StopCoroutine(Coroutine routine) { Runtime.StopCoroutines(this, co => co == routine); }

        public void Invoke(string methodName, float time) { Runtime.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F)");
            Runtime.AddInvoke(this, methodName, time, repeatRate);
        }
        public void CancelInvoke(string methodName) { Runtime.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
        public bool IsInvoking(string methodName) { return Runtime.invokes.Exists(i => i.owner == this && i.method == methodName); }

    }
}
