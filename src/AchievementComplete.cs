/*
 * Fills the achievement-reached popup: the reward count shows as "x" plus the number (3 shows
 * "x3"), and the icon is resized to its sprite.
 */
using UnityEngine;

//成就达成的提示
public class AchievementComplete : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel NumLabel;
    public UISprite ICONSprite;

    //成就名字，奖励数量，奖励图标
    public void Show(string name, int num, string icon)
    {
        NameLabel.text = name;
        NumLabel.text = "x" + num.ToString();
        ICONSprite.spriteName = icon;
        ICONSprite.MakePixelPerfect();
    }
}
