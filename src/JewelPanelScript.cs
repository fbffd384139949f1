/*
 * Keeps a shared instance and starts with its root hidden; the enter button plays an ad when the
 * ad library reports one available, and either button closes the jewel panel.
 */
using UnityEngine;

public class JewelPanelScript : MonoBehaviour {
	public static JewelPanelScript Instance;
	public GameObject Root;
	// Use this for initialization
	void Start () {	
		Instance=this;
		Root.SetActive(false);
	}
	
	public void OnClickEventEntry(GameObject obj){
		if(obj.name=="EnterButton"){
			if(Vungle.isAdvertAvailable()){
				Vungle.playAd(false,string.Empty,6);
			}
			// The panel closes whether or not an ad was available.
			UIManager.UIClosePanel(PanelName.JewelPanel,true);
			BCSoundPlayer.Play(MusicEnum.ButtonClick);
		}
		else if(obj.name=="XButton"){
			UIManager.UIClosePanel(PanelName.JewelPanel,true);
			BCSoundPlayer.Play(MusicEnum.Cancel);
		}
	}

	private void CheckOffWallScore(){
	
	}

	public static void OnEvent(UIEventType eventtype,UIEventParam param){
		
	}
}
