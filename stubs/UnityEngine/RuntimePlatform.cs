// Stand-in for UnityEngine.RuntimePlatform.
namespace UnityEngine
{
    /// <summary>
    /// Lists only three platforms, unlike Unity's full enum.
    /// </summary>
    public enum RuntimePlatform
    {
        IPhonePlayer,
        Android,
        WindowsEditor
    }
}
