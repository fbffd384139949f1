/*
 * Loads and saves the table layout as indented JSON in the persistent data folder. getInstance
 * builds a new controller and reloads from disk whenever BCGameWorld.Instance has changed, so each
 * new world starts from the saved file. Save first rebuilds the arrays from the CoinRoot children,
 * replacing whatever was loaded, and then writes the whole DataCoin, with IsFirstLoad as it stands
 * in memory. A missing or unreadable file yields a default DataCoin with empty arrays.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

//桌面数据的读取和保存, 存档为persistentDataPath下的DataCoin.json
public class DataCoinController
{
    private const string FileName = "DataCoin.json";

    private static DataCoinController _Instance;

    private DataCoin _DataCoin;
    //读档时的游戏世界, 新开一局游戏时重新读档
    private BCGameWorld _World;

    public static DataCoinController getInstance()
    {
        // This is also true when the stored world differs from the current one. In that case the
        // old in-memory data is dropped without being saved.
        if (_Instance == null || _Instance._World != BCGameWorld.Instance)
        {
            _Instance = new DataCoinController();
            _Instance._World = BCGameWorld.Instance;
            _Instance.Load();
        }
        return _Instance;
    }

    public DataCoin getDataCoin()
    {
        return _DataCoin;
    }

    //读档, 没有存档时是空桌面
    public void Load()
    {
        _DataCoin = null;
        string path = Path.Combine(Application.persistentDataPath, FileName);
        if (File.Exists(path))
        {
            try
            {
                // A file holding just null deserializes to null. That case and any exception both
                // fall through to the default DataCoin below.
                _DataCoin = JsonConvert.DeserializeObject<DataCoin>(File.ReadAllText(path));
            }
            catch (Exception e)
            {
                Debug.LogError("DataCoin: can not read " + path + ": " + e.Message);
            }
        }
        if (_DataCoin == null)
        {
            _DataCoin = new DataCoin();
        }
    }

    //存档, 先记下桌面上现在的金币和收集品
    public void Save()
    {
        RecordTable();
        // The folder is created if it is absent, and WriteAllText replaces the previous save
        // whole.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, FileName), JsonConvert.SerializeObject(_DataCoin, Formatting.Indented));
    }

    //记下CoinRoot下的金币, 道具和收集品(礼物不记)
    private void RecordTable()
    {
        BCGameWorld world = BCGameWorld.Instance;
        // With no world or no CoinRoot, Save writes the previously loaded arrays unchanged.
        if (world == null || world.CoinRoot == null)
        {
            return;
        }
        List<string> coinPos = new List<string>();
        List<string> coinRo = new List<string>();
        List<int> coType = new List<int>();
        List<string> collectionPos = new List<string>();
        List<int> collectionType = new List<int>();
        Transform root = world.CoinRoot.transform;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform t = root.GetChild(i);
            BCGameObj obj = t.GetComponent<BCGameObj>();
            // Skips children without BCGameObj, gifts, objects whose ID is not positive, and
            // children that are inactive themselves.
            if (obj == null || obj is BCGift || obj.ID <= 0 || !t.gameObject.activeSelf)
            {
                continue;
            }
            // Coin and Item go to the coin lists with position and rotation, and Collection goes
            // to the collection lists with position only. Jewels, bears, banknotes and fruit are
            // not saved.
            switch ((BCGameObjectType)obj.Type)
            {
                case BCGameObjectType.Coin:
                case BCGameObjectType.Item:
                    coinPos.Add(ToText(t.position));
                    coinRo.Add(ToText(t.eulerAngles));
                    coType.Add(obj.ID);
                    break;
                case BCGameObjectType.Collection:
                    collectionPos.Add(ToText(t.position));
                    collectionType.Add(obj.ID);
                    break;
            }
        }
        _DataCoin.CoinPos = coinPos.ToArray();
        _DataCoin.CoinRo = coinRo.ToArray();
        _DataCoin.CoType = coType.ToArray();
        _DataCoin.CollectionPosition = collectionPos.ToArray();
        _DataCoin.CollectionType = collectionType.ToArray();
    }

    //"(x, y, z)", BCGameWorld.ConvertToVector3读回
    private static string ToText(Vector3 v)
    {
        // Invariant culture keeps the decimal point a dot on any device locale, as in (1.5, 0,
        // -2.25).
        return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", v.x, v.y, v.z);
    }
}
