/*
 * Fills a help list at Start from the "Help" text asset in Resources. Each line of the asset is
 * one JSON object that becomes one slot under Root. A missing asset leaves the list empty. The
 * close button shuts the panel and plays the cancel sound.
 */
using UnityEngine;
using System.IO;
using JsonFx.Json;

/// <summary>
/// Shape of one JSON line in the help asset; JsonFx matches its fields by name.
/// </summary>
public class HelpInfo
{
    public string Name;
    public string Description;
    public string TexName;
}

public class HelpPanelScript : MonoBehaviour {

    public GameObject Root;

    public GameObject SlotObj;

	void Start () {
        
        TextAsset asset = Resources.Load("Help") as TextAsset;
		if(asset!=null)
		 {
            MemoryStream stream = new MemoryStream(asset.bytes);
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Each line must hold a complete JSON object, because lines are parsed one at
                    // a time.
                    HelpInfo info = JsonReader.Deserialize<HelpInfo>(line);
                    
                    GameObject infoObj = NGUITools.AddChild(Root, SlotObj);
                    HelpPanelSlot infoSlot = infoObj.GetComponent<HelpPanelSlot>();

                    infoSlot.Show(info.Name, info.Description, info.TexName);
                }
            }

        }
	}

    public void OnClickEventEntry(GameObject obj)
    {
        if (obj.name == "XButton")
        {
            UIManager.UIClosePanel(PanelName.HelpPanel, true);
            BCSoundPlayer.Play(MusicEnum.Cancel);
        }
    }
}
