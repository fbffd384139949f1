// Stand-in for UnityEngine.Input: the mouse (a finger) as the host presses it, one frame down.
namespace UnityEngine
{
    public static class Input
    {
        static bool down, held, up;

        public static Vector3 mousePosition;

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

        internal static void Begin(Vector3? press)
        {
            up = held;
            down = held = press.HasValue;
            if (press.HasValue) mousePosition = press.Value;
        }

        internal static void Clear() { down = held = up = false; }
    }
}
