/*
 * One gift slot that shows an icon and a count and toggles its selection highlight; Index
 * identifies the slot to the gift panel's selection logic.
 */
using UnityEngine;

public class GiftShowScript : MonoBehaviour {

    public UILabel NumLabel;

    public UISprite ICONSprite;

    public UISprite ScelectSprite;

    public UISprite BackGroundSprite;

    public int Index;

    public void SetShowGift(string SpriteName, int num)
    {
        NumLabel.text = num.ToString();
        ICONSprite.spriteName = SpriteName;
    }

    public void Select(bool b)
    {
        ScelectSprite.gameObject.SetActive(b);
    }
}
