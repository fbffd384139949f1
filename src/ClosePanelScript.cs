/*
 * A click on the object named XButton closes the configured panel, which lets play resume, and
 * plays the cancel sound.
 */
using UnityEngine;

//只能关闭的面板(好友, 关于我们): X关闭
public class ClosePanelScript : MonoBehaviour
{
    public PanelName Panel;

    public void OnClickEventEntry(GameObject obj)
    {
        if (obj.name == "XButton")
        {
            UIManager.UIClosePanel(Panel, true);
            BCSoundPlayer.Play(MusicEnum.Cancel);
        }
    }
}
