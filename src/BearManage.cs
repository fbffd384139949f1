using UnityEngine;
using System.Collections.Generic;
using System.IO;
using JsonFx.Json;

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

    //熊的参数，按ID（配置Bear，一行一个）
    private Dictionary<int, BCBearParam> _BearParamDic = new Dictionary<int, BCBearParam>();

    private BearManage()
    {
        TextAsset textasset = Resources.Load("Bear") as TextAsset;
        if (textasset == null)
        {
            return;
        }
        using (StreamReader r = new StreamReader(new MemoryStream(textasset.bytes)))
        {
            string json;
            while ((json = r.ReadLine()) != null)
            {
                BCBearParam param = JsonReader.Deserialize<BCBearParam>(json);
                _BearParamDic[param.ID] = param;
            }
        }
    }

    //熊被打死：在熊的位置掉下它的金币，没有配置时按它的血量掉
    public void WhenBearKilled(int id, Transform tran)
    {
        int num;
        BCBearParam param;
        if (_BearParamDic.TryGetValue(id, out param))
        {
            num = param.Num;
        }
        else
        {
            Bear bear = tran.GetComponent<Bear>();
            num = bear != null ? bear.Blood : 1;
        }
        BCGameWorld.Instance.BearDropCoin(tran, num);
    }
}
