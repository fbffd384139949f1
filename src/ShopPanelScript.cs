/*
 * XButton closes the shop, which lets play resume. A button named BuyButton followed by digits
 * buys that product: as an RMB purchase when its ID is in RMBShopDataDic, and as a jewel purchase
 * otherwise.
 */
using UnityEngine;

//商店界面: 每个商品一个按钮, 名字为BuyButton加商品ID, 点击购买; X关闭
public class ShopPanelScript : MonoBehaviour
{
    public void OnClickEventEntry(GameObject obj)
    {
        if (obj.name == "XButton")
        {
            UIManager.UIClosePanel(PanelName.Shop, true);
            BCSoundPlayer.Play(MusicEnum.Cancel);
        }
        else if (obj.name.StartsWith("BuyButton"))
        {
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
            // Example: BuyButton12 gives ID 12, and a suffix that is not a number makes int.Parse
            // throw.
            int id = int.Parse(obj.name.Substring("BuyButton".Length));
            //人民币商品为1, 钻石商品为2
            BCGameWorld.ShareShopManange.Buy(id, BCGameWorld.ShareShopManange.RMBShopDataDic.ContainsKey(id) ? 1 : 2);
        }
    }
}
