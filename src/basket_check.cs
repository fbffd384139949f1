using UnityEngine;

//旧版GameController的篮子检测（coin_counter只持有引用）
public class basket_check : MonoBehaviour
{
}
