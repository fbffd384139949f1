// Stand-in for UnityEngine.Debug: prints to the host's output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Engine.Output("Error: " + message); }
    }
}
