// Stand-in for UnityEngine.Input: the mouse (a finger) as the host presses it, one frame down.
namespace UnityEngine
{
    public static class Input
    {
        static bool down, held, up;

        public static Vector3 mousePosition;
        public static int touchCount { get { return held ? 1 : 0; } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        internal static void Begin(Vector3? press)
        {
            up = held;
            down = held = press.HasValue;
            if (press.HasValue) mousePosition = press.Value;
        }

        internal static void Clear() { down = held = up = false; }
    }
}
