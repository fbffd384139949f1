// Stand-in for UnityEngine.ForceMode.
namespace UnityEngine
{
    /// <summary>
    /// Numbers differ from Unity's, where Acceleration is 5 and Impulse 1.
    /// </summary>
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse
    }
}
