// Stand-in for UnityEngine.WaitForSeconds: a coroutine resumes after this much game time.
namespace UnityEngine
{
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
