// Stand-in for UnityEngine.Application: the game runs as on Android; levels are the scenes the host registered.
namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string persistentDataPath = System.IO.Path.GetTempPath();
        public static string dataPath = System.AppContext.BaseDirectory;

        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.LoadLevel(index, op);
            return op;
        }
    }
}
