/*
 * Routes clicks in the more menu by the clicked object's name: three buttons open the about,
 * config and help panels, the X button closes this panel, and the connection button only plays a
 * sound.
 */
using UnityEngine;

public class MorePanelScript : MonoBehaviour {

	public void OnClickEventEntry(GameObject obj)
	{
		if(obj.name == "AboutUS")
		{
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			UIManager.UIOpenPanel(PanelName.AboutUS);
		}else if(obj.name == "ConfigButton")
		{
			BCSoundPlayer.Play(MusicEnum.ButtonClick);
			UIManager.UIOpenPanel(PanelName.Config);
		}else if(obj.name=="HelpButton"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
			UIManager.UIOpenPanel(PanelName.HelpPanel);
		}else if(obj.name=="XButton"){
			 BCSoundPlayer.Play(MusicEnum.Cancel);
			UIManager.UIClosePanel(PanelName.More,true);
		}else if(obj.name=="ConnectionButton"){
			 BCSoundPlayer.Play(MusicEnum.ButtonClick);
		}
	}
}
