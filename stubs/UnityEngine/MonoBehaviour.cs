// Stand-in for the game engine's MonoBehaviour, coroutines and timed calls. The engine is not rebuilt:
// the frame loop that drives these lives in World.cs.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// A script. Its messages Awake, OnEnable, Start and Update are found by name, private or public.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        /// <summary>Runs the routine at once up to its first yield, then from the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => World.StartRoutine(this, routine);

        public void Invoke(string methodName, float time) => World.Invoke(this, methodName, time);

        public void CancelInvoke() => World.CancelInvoke(this);
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
