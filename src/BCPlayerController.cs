/*
 * Turns a left-click on the play area into a game action. The owner must call Loop each frame,
 * after InitWithGameWorld. Loop ignores input during UI events or when the NGUI hit collider isn't
 * named CheckPanel. Otherwise it raycasts from the main camera up to 450 units and acts on the hit
 * collider's tag: spawn a coin, move the spider, make the spider drop a coin, or create a flying
 * gift.
 */
using UnityEngine;

public class BCPlayerController : MonoBehaviour
{
	private Vector3 _Ro1 = new Vector3 (0, 20, 0);

	private Vector3 _Ro2 = new Vector3 (0, 0, 0);

	private RaycastHit _HitInfo;

	private Ray _R;

	private BCGameWorld _ShareWorld = null;


	private int _DeltaDrop = 4;

	private int _MaskTouch;

	private int _MaskCoinButton;

	private int _MaskCoinButtonSpider;

	private Vector3 _Pos;



	private BCObjManager _shareBCObjManger = null;

	/// <summary>
	/// Rebuilt on every read from the world's current drop angle about Y.
	/// </summary>
	private Vector3 _CoinRo {
		get {
			return new Vector3 (0, _ShareWorld.GetCoinDropAngle (), 0);
		}
	}

	private string _CollectionName;
	
	private string _CoinName;
	
	private string _ok = "COLLECTION";

	int _CollectionLabel = GlobalDefine.Rookery;
	
	int _CoinLabel = GlobalDefine.CommonCoin;

	public int DropCoinNum = 0;

	public void InitWithGameWorld (BCGameWorld World)
	{
		_ShareWorld = World;

		// Layers 10, 12 and 16 combine into a mask of 70656.
		_MaskTouch = 1 << 12;
		_MaskTouch |= 1 << 16;
		_MaskTouch |= 1 << 10;

		_shareBCObjManger = BCGameWorld.ShareBCObjManger;
		_CollectionName = _shareBCObjManger.GetObjName (_CollectionLabel);
		_CoinName = BCGameWorld.ShareBCObjManger.GetObjName (_CoinLabel);
	}

	public void Loop ()
	{
		if (UIManager.OnUIEvent) {
			return;
		}
		if (Input.GetMouseButtonDown (0)) {
			if(UICamera.lastHit.collider.name != "CheckPanel"){
				return;
			}
			_R = Camera.main.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
			if (Physics.Raycast (_R, out _HitInfo, 450, _MaskTouch)) {
				if (_HitInfo.collider.tag == "TouchCollider") {
					if (!_ShareWorld.CanCreateCoin ()) {
						return;
					}
					this._Pos = _HitInfo.point;
					// X is clamped to ±8.5, but a y below 10 jumps to 10.5 and z is unchanged; a
					// hit at (-9.2, 7, z) spawns at (-8.5, 10.5, z).
					if (_HitInfo.point.x < -8.5) {
						_Pos.x = -8.5f;
					} else if (_HitInfo.point.x > 8.5) {
						_Pos.x = 8.5f;
					}
					if (_HitInfo.point.y < 10) {
						_Pos.y = 10.5f;
					} else if (_HitInfo.point.y > 20) {
						_Pos.y = 20f;
					}
					_ShareWorld.PlayerGetCoin (-1);
					_ShareWorld.AddCoin (GlobalDefine.CommonCoin, _Pos, _CoinRo);
					_ShareWorld.UseRegisterCoin ();
				} else if (_HitInfo.collider.tag == "Desk") {
					if(!BCGameWorld.Instance.CanSpiderMove){
						return;
					}
					_ShareWorld.SpiderControl.SpiderMove (_HitInfo.point);
				} else if (_HitInfo.collider.tag == "SpiderTouch") {
					_ShareWorld.SpiderControl.DropCoin ();		
				} else if (_HitInfo.collider.tag == "ChangJingDongHua") {
					if (_HitInfo.collider.transform.position.x > GlobalDefine.VecXLeft && _HitInfo.collider.transform.position.x < GlobalDefine.VecXRight) {
						_ShareWorld.CreateFlyGift ();
					}
				}
			}
		}
	}
}
