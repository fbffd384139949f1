/*
 * A lazily created singleton that turns a bear's death into a coin drop. It asks BCGameWorld to
 * drop, at the given transform, as many coins as that transform's BCBear Value.
 */
using UnityEngine;

//熊的管理：熊被打死时掉金币
public class BearManage
{
    private static BearManage _Instance;

    public static BearManage Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new BearManage();
            }
            return _Instance;
        }
    }

    //熊被打死：在熊的位置掉下它的金币，个数是熊（BCBear）的Value
    public void WhenBearKilled(int id, Transform tran)
    {
        BCGameWorld.Instance.BearDropCoin(tran, tran.GetComponent<BCBear>().Value);
    }
}
