/*
 * Drives eight in-game item buttons: each click spends one item from the player bag, triggers a
 * special coin action and starts a cooldown that covers the button with a shrinking fill. Buttons
 * 1 to 4 each have their own cooldown, while buttons 5 to 8 share one, so using any of them locks
 * all four for 60 seconds. Bag counts in the labels are refreshed on an UpdatePlayerBag event.
 */
using UnityEngine;
using System.Collections;

public class ScenePanelScript : MonoBehaviour {

	BCGameWorld _ShareWord;
	DataPlayer _Data;
	public static ScenePanelScript Instance;
	public UILabel[] NumbeLabel;
	public UISprite[] SpriteArray;
	/// <summary>
	/// Cooldown flags, true when a button may be used: these four guard buttons 5 to 8 together,
	/// the next four guard buttons 1 to 4 one each, and CDTime sets them back to true.
	/// </summary>
	bool _ChangePyramid=true;
	bool _ChangeVolcano=true;
	bool _ChangeTomb=true;
	bool _ChangeRedLotus=true;

	bool _UseSpiderCoin=true;
	bool _UseTongueCoin=true;
	bool _UseApplaudCoin=true;
	bool _UseEarthquake=true;
	void Start () {
		Instance=this;
		_ShareWord=BCGameWorld.Instance;
		_Data=_ShareWord.GetDataPlayer;
		for(int i=0;i<8;i++){
			SpriteArray[i].gameObject.SetActive(false);
		}

		UIManager.RegisterUIEventHander(UIEventType.UpdatePlayerBag,OnEvent);
	}
	
	/// <summary>
	/// Counts down from the given seconds each frame; for buttons 0 to 3 only that overlay shrinks,
	/// for 4 overlays 4 to 7 shrink together, so with time 60 the fill is 0.75 after 15 seconds.
	/// </summary>
	IEnumerator CDTime(int button,float time){
	
		float currenttime=time;
		if(button<=3){
			SpriteArray[button].gameObject.SetActive(true);
			SpriteArray[button].fillAmount=1;
		}
		else{
			for(int i=0;i<4;i++){
				SpriteArray[button+i].gameObject.SetActive(true);
				SpriteArray[button+i].fillAmount=1;
			}
		}
		while(currenttime>=0){
			yield return null;
			if(button<=3){
				SpriteArray[button].fillAmount=currenttime/time;
			}
			else{
				for(int i=0;i<4;i++){
					SpriteArray[button+i].fillAmount=currenttime/time;
				}
			}
			SpriteArray[button].fillAmount=currenttime/time;
			currenttime-=Time.deltaTime;
		}
		if(button<=3){
			SpriteArray[button].gameObject.SetActive(false);
		}
		else{
			for(int i=0;i<4;i++){
				SpriteArray[button+i].gameObject.SetActive(false);
			}
		}
		if(button==0){
			_UseSpiderCoin=true;
		}
		else if(button==1){
			_UseTongueCoin=true;
		}
		else if(button==2){
			_UseApplaudCoin=true;
		}
		else if(button==3){
			_UseEarthquake=true;
		}
		else{
			_ChangePyramid=true;
			_ChangeVolcano=true;
			_ChangeTomb=true;
			_ChangeRedLotus=true;
		}
	}

	/// <summary>
	/// Locks all four scene-change buttons at once, which is why buttons 5 to 8 all start the same
	/// cooldown at index 4.
	/// </summary>
	void CommonCD(){
		_ChangeRedLotus=false;
		_ChangeTomb=false;
		_ChangeVolcano=false;
		_ChangePyramid=false;
	}

	public void OnClickEventEntry(GameObject obj){
		// While paused, clicks do nothing, not even the click sound.
		if(BCGameWorld.MyGameState == GameState.Pause)
			return;
		 BCSoundPlayer.Play(MusicEnum.ButtonClick);
		if(obj.name=="SceneButton1"){
			// The flag is checked first, so a button still cooling down spends no item; the item
			// is spent before the action runs.
			if(_UseSpiderCoin &&  CheckAndUse(0)){
	
				_ShareWord.SpecialCoinAction((int)BCGameObjMapping.Penguin);
				_UseSpiderCoin=false;
				StartCoroutine(CDTime(0,5));
			}
		}
		else if(obj.name=="SceneButton2"){
			if(_UseTongueCoin && CheckAndUse(1)){
			
				_ShareWord.SpecialCoinAction((int)BCGameObjMapping.Strech);
				_UseTongueCoin=false;
				StartCoroutine(CDTime(1,10));
			}
		}
		else if(obj.name=="SceneButton3"){
			if(_UseApplaudCoin && CheckAndUse(2)){
			
				_ShareWord.SpecialCoinAction((int)BCGameObjMapping.ThingFallDown);
				_UseApplaudCoin=false;
				StartCoroutine(CDTime(2,2));
			}
		}
		else if(obj.name=="SceneButton4"){
			if(_UseEarthquake && CheckAndUse(3)){
				
				_ShareWord.SpecialCoinAction((int)BCGameObjMapping.BigCoin);
				_UseEarthquake=false;
				StartCoroutine(CDTime(3,2));
			}
		}
		else if(obj.name=="SceneButton5"){
			if(_ChangePyramid && CheckAndUse(4)){
				_ShareWord.SpecialCoinAction((int)BCGameObjMapping.Snake);
				CommonCD();
				StartCoroutine(CDTime(4,60));
			}
		}
		else if(obj.name=="SceneButton6"){
			if(_ChangeVolcano && CheckAndUse(5)){
				_ShareWord.SpecialCoinAction((int)BCGameObjMapping.Tentacles);
				CommonCD();
				StartCoroutine(CDTime(4,60));
			}
		}
		else if(obj.name=="SceneButton7"){
			if(_ChangeTomb && CheckAndUse(6)){
				_ShareWord.SpecialCoinAction((int)BCGameObjMapping.Ghost);
				CommonCD();
				StartCoroutine(CDTime(4,60));
			}
		}
		else if(obj.name=="SceneButton8"){
			if(_ChangeRedLotus && CheckAndUse(7)){
				_ShareWord.SpecialCoinAction((int)BCGameObjMapping.Petals);
				CommonCD();
				StartCoroutine(CDTime(4,60));
			}
		}
	}

	/// <summary>
	/// Spends one item at the bag index and updates its label; an empty slot returns false and
	/// leaves the count unchanged.
	/// </summary>
	bool CheckAndUse(int index){
		if(_Data.PlayerBag[index]>0){
			_Data.PlayerBag[index]--;
			NumbeLabel[index].text=_Data.PlayerBag[index].ToString();
			return true;
		}
		return false;
	}

	public static void OnEvent(UIEventType eventtype,UIEventParam param){
		if(eventtype==UIEventType.UpdatePlayerBag){
			for(int i=0;i<8;i++){
				Instance.NumbeLabel[i].text=Instance._Data.PlayerBag[i].ToString();
			}
		}
	}
}
