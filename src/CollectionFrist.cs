/*
 * Fills the first-time collection notice with the item's configured name and its icon, sized to
 * the sprite's pixels.
 */
using UnityEngine;

//第一次得到收集品时的提示
public class CollectionFrist : MonoBehaviour
{
    public UILabel NameLabel;
    public UISprite ICONSprite;

    //显示收集品的名字和图标
    public void Show(int id)
    {
        NameLabel.text = BCGameWorld.ShareBCObjManger.GetObjName(id);
        ICONSprite.spriteName = BCGameWorld.Instance.GetICONName(id);
        ICONSprite.MakePixelPerfect();
    }
}
