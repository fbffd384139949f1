// Stand-in for UnityEngine.AsyncOperation: a scene load that is done after the frame it was asked in.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
    }
}
