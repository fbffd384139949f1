using System.Globalization;
using UnityEngine;

// Where a player taps to hit a point of the world: the main camera's ScreenPointToRay turned back.
public static class Aim
{
    public static string Tap(Vector3 world)
    {
        Camera camera = Camera.main;
        Vector3 local = Quaternion.Inverse(camera.transform.rotation) * (world - camera.transform.position);
        // h is the view's half-height at depth 1; x uses it widened by the aspect.
        float h = (float)System.Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
        // The projected x runs from -1 to 1 and maps to 0 to width. A point straight ahead gives
        // 0.5 × 480 = 240.
        float x = (local.x / local.z / (h * aspect) + 1f) * 0.5f * Screen.width;
        float y = (local.y / local.z / h + 1f) * 0.5f * Screen.height;
        return string.Format(CultureInfo.InvariantCulture, "tap {0:0.##} {1:0.##}", x, y);
    }
}
