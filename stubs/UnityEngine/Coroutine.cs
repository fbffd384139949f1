// Stand-in for UnityEngine.Coroutine: a running IEnumerator and what it waits for.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal object waitingFor;
        internal float resumeAt;
    }
}
