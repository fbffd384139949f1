// Stand-in for UnityEngine.Screen: a phone's portrait screen; the host may change it.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 480;
        public static int height = 800;
    }
}
