/*
 * Clicking this rank entry raises the event that shows the gift panel.
 */
using UnityEngine;

public class PlayerRankShowScript : MonoBehaviour {
	public UILabel RankNumLabel;
	public UILabel NameLabel;
	public UILabel CoinLabel;

	private void OnClick(){
		UIManager.UIEventNotify(UIEventType.ShowGiftPanel,null);
	}
}
