/*
 * Only holds public texture fields, one single and four arrays; the class has no code reading
 * them.
 */
using UnityEngine;

//旧版GameController的贴图：场景切换用的地面、头像和篮子贴图
public class texture_manager : MonoBehaviour
{
    public Texture texGroundSwitch;
    public Texture[] texHead;
    public Texture[] texHeadSwitch;
    public Texture[] texBasket;
    public Texture[] texBasketSwitch;
}
