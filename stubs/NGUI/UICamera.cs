// Stand-in for NGUI's UICamera: on a press, raycasts from its camera through the mouse, keeps the hit, sends OnClick to it.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>The last press's hit (its collider is null when the press hit nothing).</summary>
	public static RaycastHit lastHit;

	/// <summary>Layers whose colliders take the UI's presses (NGUI's LayerMask; everything by default).</summary>
	public int eventReceiverMask = -1;

	const float Range = 100000f;

	Camera mCam;

	void Update ()
	{
		if (!Input.GetMouseButtonDown(0)) return;
		if (mCam == null) mCam = GetComponent<Camera>();
		if (mCam == null) return;

		Ray ray = mCam.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out lastHit, Range, eventReceiverMask))
			lastHit.collider.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
