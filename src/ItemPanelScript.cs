using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Item panel script.
/// </summary>
public class ItemPanelScript : MonoBehaviour {
	/// <summary>
	/// Instance.
	/// </summary>
 	public static ItemPanelScript Instance;
	/// <summary>
	/// The can activate collection level array.
	/// </summary>
	public int[] CollectionLevelUP;
	/// <summary>
	/// The show choose ui sprite array.
	/// </summary>
	public UISprite[] ChangeSpriteArray;
	/// <summary>
	/// The item slider.
	/// </summary>
	public UISlider ItemSlider;
	/// <summary>
	/// The number label array.
	/// </summary>
	public UILabel[] NumLabelArray;
	/// <summary>
	/// The icon array.
	/// </summary>
	public UISprite[] IconArray;
	/// <summary>
	/// The number sprite array.
	/// </summary>
	public UISprite[] NumSpriteArray;
	/// <summary>
	/// The root of the object that been active.
	/// </summary>
	public Transform UnLockObjRoot;
	/// <summary>
	/// The root of the object that been inactive.
	/// </summary>
	public Transform LockObjRoot;
	/// <summary>
	/// The name of collection.
	/// </summary>
	public UILabel UnLockTitleLabel;
	/// <summary>
	/// The description of collection.
	/// </summary>
	public UILabel UnLockDesLabel;
	/// <summary>
	/// The special sprite icon.
	/// </summary>
	public UISprite SpriteICONSprite;
	/// <summary>
	/// The label of level.
	/// </summary>
	public UILabel LevelLabel;
	/// <summary>
	/// The level ui view.
	/// </summary>
	public UISprite[] LevelExpSprite;
	/// <summary>
	/// The selet button.
	/// </summary>
	public GameObject SeltButton;
	/// <summary>
	/// current index.
	/// </summary>
	int _Index;
	/// <summary>
	/// The index of the max.
	/// </summary>
	int _MaxIndex;
	/// <summary>
	/// The max number of collection.
	/// </summary>
	public int MaxNum;
	/// <summary>
	/// The show object root,which control the shownow ui pos.
	/// </summary>
	public GameObject ShowObjRoot;
	/// <summary>
	/// The id of current collection array.
	/// </summary>
	List<int> AllCollectionIDArray;
	/// <summary>
	/// The current show collection index.
	/// </summary>
	int[] ShowCollectionIDArray = new int[9];
	/// <summary>
	/// The show solt.
	/// </summary>
	int _SlotID;
	/// <summary>
	/// The BCObj manager simple ref.
	/// </summary>
	BCObjManager _ShareBCObjManager;
	/// <summary>
	/// The BCWorld simple ref.
	/// </summary>
	BCGameWorld _ShareBCGameWorld;
	/// <summary>
	/// The collection icon,use in up middle.
	/// </summary>
	public UISprite MainICON;
	/// <summary>
	/// The flag of can sell this collection.
	/// </summary>
	bool _CanSell;
	/// <summary>
	/// The player data simple ref.
	/// </summary>
	DataPlayer _Data;
	/// <summary>
	/// this panel's background.
	/// </summary>
	public UISprite BackGround;
	/// <summary>
	/// The sell button label.
	/// </summary>
	public UILabel SellLabel;
	void Start () {
		// Set before the handlers are registered, because the static OnEvent reaches this panel
		// only through Instance.
		Instance=this;
		//initialize the listener.
		UIManager.RegisterUIEventHander(UIEventType.AddItemNum,OnEvent);
		UIManager.RegisterUIEventHander(UIEventType.SellCollectionFinish,OnEvent);
		//begin the initialize data.
		_Index=1;
		// -1 means no slot is highlighted, so the first ChangeShowCollection call does not try to
		// hide a highlight.
		_SlotID=-1;
		_ShareBCObjManager=BCGameWorld.ShareBCObjManger;
		_ShareBCGameWorld=BCGameWorld.Instance;
		// Collection data is initialised before the player data and collection dictionary are read
		// below.
		_ShareBCGameWorld.InitAllCollection();
		_Data=BCGameWorld.Instance.GetDataPlayer;

		//Hide all UI
		foreach(UISprite i in ChangeSpriteArray){
			i.gameObject.SetActive(false);
		}
		foreach(UISprite i in NumSpriteArray){
			i.gameObject.SetActive(false);
		}
		foreach(UILabel i in NumLabelArray){
			i.gameObject.SetActive(false);
		}
		//Inilize all collection.
		AllCollectionIDArray=new List<int>();
		MaxNum=0;
		// Collection positions follow the dictionary's enumeration order, and _Data.CollectionNum
		// is read by the same positions, so both must line up.
		foreach(KeyValuePair<int,BCCollectionInfo> i in _ShareBCObjManager.CollectionParameterDic){
			AllCollectionIDArray.Add(i.Key);
			MaxNum++;
		}

		// Pages hold 9 slots each. For example, 20 collections give 20 / 9 + 1 = 3 pages.
		_MaxIndex=(MaxNum / 9)+1;
		ChangeShowCollection();
		ChangeSpriteArray[0].gameObject.SetActive(true);
		_SlotID=0;
		// The panel opens with slot 0 of page 1 selected.
		SetMainShow();
	}
	/// <summary>
	/// Changes the collection that currently show.
	/// </summary>
	public void ChangeShowCollection(){
		int index=0;
		// _Index is 1-based. Page 2, for example, covers positions 9 to 17.
		for(int i=(_Index-1)*9;i<_Index*9;i++){
			if(i>=MaxNum){
				IconArray[index].spriteName=string.Empty;
				IconArray[index].gameObject.SetActive(false);
				// Empty slots get ID -1, which makes the slot click handlers ignore them.
				ShowCollectionIDArray[index]=-1;
			}
			else{
				
				if(!IconArray[index].gameObject.activeSelf){
					IconArray[index].gameObject.SetActive(true);
				}

			
				ShowCollectionIDArray[index]=AllCollectionIDArray[i];
			
				// A negative count marks a locked collection. It shows the mask sprite and no
				// count.
				if(_Data.CollectionNum[i]<0){
				
					IconArray[index].spriteName=_ShareBCObjManager.CollectionParameterDic[AllCollectionIDArray[i]].MaskUISprite;
				
					NumSpriteArray[index].gameObject.SetActive(false);
					NumLabelArray[index].gameObject.SetActive(false);
				}
				else{
					IconArray[index].spriteName=_ShareBCObjManager.BCGameObjDic[AllCollectionIDArray[i]].Icon;
					NumSpriteArray[index].gameObject.SetActive(true);
					NumLabelArray[index].gameObject.SetActive(true);
					NumLabelArray[index].text=_Data.CollectionNum[i].ToString();
				}
				
				IconArray[index].MakePixelPerfect();
			}
			index++;
		}
		if(_SlotID!=-1){
			// Hides the old highlight. Callers then set a new _SlotID and show its highlight.
			ChangeSpriteArray[_SlotID].gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Sets the main show.
	/// </summary>
	private void SetMainShow(){
		// Converts the page and slot into a position in the full list. For example, page 2, slot 3
		// gives 9 * 1 + 3 = 12.
		int nowCollectionIndex=9*(_Index-1)+_SlotID;
		// A count of -1 means locked. Only the locked view is shown, and selling is disabled.
		if(_Data.CollectionNum[nowCollectionIndex]==-1){
			_CanSell=false;
			LockObjRoot.gameObject.SetActive(true);
			UnLockObjRoot.gameObject.SetActive(false);
			UnLockDesLabel.gameObject.SetActive(false);
			UnLockTitleLabel.gameObject.SetActive(false);
			
      ItemSlider.gameObject.SetActive(false);
		
		}
		else{
			// With exactly one owned, selling is disabled and the sell button is dimmed.
			if(_Data.CollectionNum[nowCollectionIndex]==1){
				_CanSell=false;
				BackGround.alpha=0.09f;
				SellLabel.alpha=0.5f;
			}
			else{
				_CanSell=true;
				SellLabel.alpha=1f;
				BackGround.alpha=1f;
			}


			int nowlevel=_ShareBCGameWorld.GetCollectionLevel(nowCollectionIndex);
			int maxlevelnum=_ShareBCGameWorld.GetCollectionLevelNum(nowlevel);
			// Calls GetCollectionLevel a second time with the same position as nowlevel.
			LevelLabel.text="LV"+_ShareBCGameWorld.GetCollectionLevel(nowCollectionIndex).ToString();
			
			LockObjRoot.gameObject.SetActive(false);
			UnLockObjRoot.gameObject.SetActive(true);
			UnLockDesLabel.gameObject.SetActive(true);
			ItemSlider.gameObject.SetActive(true);
			//calculate the percent.
			int lastnum=0;
			if(nowlevel>1){
				lastnum=_ShareBCGameWorld.GetCollectionLevelNum(nowlevel-1);
			}
			// Progress within the current level runs from the previous level's threshold to the
			// current one. For example, a count of 10 between thresholds 5 and 15 gives 0.5. At
			// level 1 the lower bound is 0.
			ItemSlider.sliderValue=(_Data.CollectionNum[nowCollectionIndex]-lastnum)*1.0f/(maxlevelnum-lastnum);
			//set the description

			

			float effectValue=_ShareBCObjManager.CollectionParameterDic[AllCollectionIDArray[nowCollectionIndex]].parameter1*nowlevel;
		

			// Every "X" character in the description becomes parameter1 times the level. For
			// example, 2.5 at level 3 gives "7.5".
			UnLockDesLabel.text=_ShareBCObjManager.CollectionParameterDic[AllCollectionIDArray[nowCollectionIndex]].description.Replace("X",effectValue.ToString());

			//set the title
			UnLockTitleLabel.gameObject.SetActive(true);
			UnLockTitleLabel.text=_ShareBCObjManager.BCGameObjDic[AllCollectionIDArray[nowCollectionIndex]].Name;
			
			MainICON.spriteName=_ShareBCObjManager.BCGameObjDic[AllCollectionIDArray[nowCollectionIndex]].Icon;
			
			MainICON.MakePixelPerfect();
		}
	}
	/// <summary>
	/// Dispatches clicks by the clicked object's name. The nine slot buttons each select their slot
	/// on the current page.
	/// </summary>
	public void OnClickEventEntry(GameObject obj){
		if(obj.name=="XButton"){
			UIManager.UIClosePanel(PanelName.Item,true);
		  BCSoundPlayer.Play(MusicEnum.Cancel);
		}
		else if(obj.name=="ItemSolt1"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			// A slot whose ID is -1 has no collection, so the click only plays the sound.
			if(ShowCollectionIDArray[0]==-1){
				return;
			}
			if(_SlotID!=-1){
				ChangeSpriteArray[_SlotID].gameObject.SetActive(false);
			}
			else if(_SlotID==0){
				return;
			}
			ChangeSpriteArray[0].gameObject.SetActive(true);
			_SlotID=0;
			SetMainShow();
		}
		else if(obj.name=="ItemSolt2"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			if(ShowCollectionIDArray[1]==-1){
				return;
			}
			if(_SlotID!=-1){
				ChangeSpriteArray[_SlotID].gameObject.SetActive(false);
			}
			else if(_SlotID==1){
				return;
			}
			ChangeSpriteArray[1].gameObject.SetActive(true);
			_SlotID=1;
			SetMainShow();
		}
		else if(obj.name=="ItemSolt3"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			if(ShowCollectionIDArray[2]==-1){
				return;
			}
			if(_SlotID!=-1){
				ChangeSpriteArray[_SlotID].gameObject.SetActive(false);
			}
			else if(_SlotID==2){
				return;
			}	
			ChangeSpriteArray[2].gameObject.SetActive(true);
			_SlotID=2;
			SetMainShow();
		}
		else if(obj.name=="ItemSolt4"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			if(ShowCollectionIDArray[3]==-1){
				return;
			}
			if(_SlotID!=-1){
				ChangeSpriteArray[_SlotID].gameObject.SetActive(false);
			}
			else if(_SlotID==3){
				return;
			}
			ChangeSpriteArray[3].gameObject.SetActive(true);
			_SlotID=3;
			SetMainShow();
		}
		else if(obj.name=="ItemSolt5"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			if(ShowCollectionIDArray[4]==-1){
				return;
			}
			if(_SlotID!=-1){
				ChangeSpriteArray[_SlotID].gameObject.SetActive(false);
			}
			else if(_SlotID==4){
				return;
			}
			ChangeSpriteArray[4].gameObject.SetActive(true);
			_SlotID=4;
			SetMainShow();
		}

		else if(obj.name=="ItemSolt6"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			if(ShowCollectionIDArray[5]==-1){
				return;
			}
			if(_SlotID!=-1){
				ChangeSpriteArray[_SlotID].gameObject.SetActive(false);
			}
			else if(_SlotID==5){
				return;
			}
			ChangeSpriteArray[5].gameObject.SetActive(true);
			_SlotID=5;
			SetMainShow();
		}

		else if(obj.name=="ItemSolt7"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			if(ShowCollectionIDArray[6]==-1){
				return;
			}
			if(_SlotID!=-1){
				ChangeSpriteArray[_SlotID].gameObject.SetActive(false);
			}
			else if(_SlotID==6){
				return;
			}
			ChangeSpriteArray[6].gameObject.SetActive(true);
			_SlotID=6;
			SetMainShow();
		}

		else if(obj.name=="ItemSolt8"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			if(ShowCollectionIDArray[7]==-1){
				return;
			}
			if(_SlotID!=-1){
				ChangeSpriteArray[_SlotID].gameObject.SetActive(false);
			}
			else if(_SlotID==7){
				return;
			}
			ChangeSpriteArray[7].gameObject.SetActive(true);
			_SlotID=7;
			SetMainShow();
		}

		else if(obj.name=="ItemSolt9"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			if(ShowCollectionIDArray[8]==-1){
				return;
			}
			if(_SlotID!=-1){
				ChangeSpriteArray[_SlotID].gameObject.SetActive(false);
			}
			else if(_SlotID==8){
				return;
			}
			ChangeSpriteArray[8].gameObject.SetActive(true);
			_SlotID=8;
			SetMainShow();
		}
		else if(obj.name=="SellButton"){
			BCSoundPlayer.Play(MusicEnum.ButtonClick);
			if(_CanSell){
				// Sends the collection ID of the selected slot, not its position.
				UIManager.UIEventNotify(UIEventType.SellCollection,new UIEventParam(ShowCollectionIDArray[_SlotID]));
			}
	
		}
	}

	/// <summary>
	/// Shows the item.
	/// </summary>
	/// <param name="index">Index.</param>
	private void ShowItem(int index){
		
		ShowObjRoot.transform.position=UnLockObjRoot.position;
		
		if(!SeltButton.activeSelf){
			SeltButton.SetActive(true);
		}
	}
	/// <summary>
	/// Both events change collection counts. Each redraws the page and reselects slot 0.
	/// </summary>
	public static void OnEvent(UIEventType eventtype,UIEventParam param){
		if(eventtype==UIEventType.AddItemNum){
			Instance.ChangeShowCollection();
			Instance.ChangeSpriteArray[0].gameObject.SetActive(true);
			Instance._SlotID=0;
			Instance.SetMainShow();
		}
		else if(eventtype==UIEventType.SellCollectionFinish){
			Instance.ChangeShowCollection();
			Instance.ChangeSpriteArray[0].gameObject.SetActive(true);
			Instance._SlotID=0;
			Instance.SetMainShow();
		}
	}
}
