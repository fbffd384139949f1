/*
 * Shows a one-line message box: OnEvent picks the text for the event type, writes it into the
 * label and shows the panel, and either button hides it again.
 */
using UnityEngine;

public class MessagePanelScript : MonoBehaviour {
	public UILabel MessageLabel;

	/// <summary>
	/// The message texts.
	/// </summary>
	public string Error;
	public string SuccessMessage;
	public string JewelNotEnough;
	public string GotItem;
	public string BuyJewelSucess;

	public static MessagePanelScript Instance;
	// Use this for initialization
	void Start () {
		Instance=this;
		UIManager.RegisterUIEventHander(UIEventType.ShowJewelNotEnough,OnEvent);
		UIManager.RegisterUIEventHander(UIEventType.ShowGotItem,OnEvent);
		UIManager.RegisterUIEventHander(UIEventType.ShowOffLine,OnEvent);
		UIManager.RegisterUIEventHander(UIEventType.ShowBuyJewelSuccess,OnEvent);
		// Starts hidden until one of the registered events arrives.
		Hide();
	}
	
	public void OnClickEventEntry(GameObject obj)
	{
		if(obj.name=="XButton"){
			 BCSoundPlayer.Play(MusicEnum.Cancel);
			Hide();
		}else if(obj.name == "EnterButton")
		{
			BCSoundPlayer.Play(MusicEnum.ButtonClick);
			Hide();
		}
	}

	public static void OnEvent(UIEventType type,UIEventParam para){
		if(type==UIEventType.ShowOffLine){
			Instance.MessageLabel.text=Instance.Error;
		}else if(type==UIEventType.ShowJewelNotEnough){
			Instance.MessageLabel.text=Instance.JewelNotEnough;
		}else if(type==UIEventType.ShowGotItem){
			// The got-item text is a template: each N becomes the event's number, then each M its
			// info text, so 'Got N M' with Num 3 and info 'Gems' reads 'Got 3 Gems'.
			string s=Instance.SuccessMessage.Replace("N",para.Num.ToString());
			Instance.MessageLabel.text=s.Replace("M",para.EventInfo);
		}else if(type==UIEventType.ShowBuyJewelSuccess){
			Instance.MessageLabel.text=Instance.BuyJewelSucess;
		}
		// Any other event type still shows the panel, with whatever text the label last held.
		Instance.gameObject.SetActive(true);
	}

	private static void Hide(){
		Instance.gameObject.SetActive(false);
	}
}
