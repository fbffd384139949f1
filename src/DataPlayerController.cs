/*
 * Holds the player's progress and persists it as indented JSON in the persistent data folder.
 * getInstance reloads whenever BCGameWorld.Instance changes. A missing or unreadable file gives a
 * fresh DataPlayer whose CurrentAchievementID entries are seeded from the Achievement text
 * resource. Save stamps the UTC time before writing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

//玩家数据的读取和保存, 存档为persistentDataPath下的DataPlayer.json
public class DataPlayerController
{
    private const string FileName = "DataPlayer.json";

    private static DataPlayerController _Instance;

    private DataPlayer _DataPlayer;
    //读档时的游戏世界, 新开一局游戏时重新读档
    private BCGameWorld _World;

    public static DataPlayerController getInstance()
    {
        if (_Instance == null || _Instance._World != BCGameWorld.Instance)
        {
            _Instance = new DataPlayerController();
            _Instance._World = BCGameWorld.Instance;
            _Instance.Load();
        }
        return _Instance;
    }

    public DataPlayer getDataPlayer()
    {
        return _DataPlayer;
    }

    //读档, 没有存档时是新玩家
    public void Load()
    {
        _DataPlayer = null;
        string path = Path.Combine(Application.persistentDataPath, FileName);
        if (File.Exists(path))
        {
            try
            {
                _DataPlayer = JsonConvert.DeserializeObject<DataPlayer>(File.ReadAllText(path));
            }
            catch (Exception e)
            {
                Debug.LogError("DataPlayer: can not read " + path + ": " + e.Message);
            }
        }
        if (_DataPlayer == null)
        {
            _DataPlayer = new DataPlayer();
            // Only a new player is seeded this way, so a loaded save keeps its own achievement
            // IDs.
            _DataPlayer.CurrentAchievementID = GetFirstAchievementID();
        }
    }

    //存档, 记下存档的时间
    public void Save()
    {
        // Stamped on every save, so MyData always records the last save moment in UTC.
        _DataPlayer.MyData = DateTime.UtcNow;
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, FileName), JsonConvert.SerializeObject(_DataPlayer, Formatting.Indented));
    }

    //每种成就的第一个ID: 同类成就中没有被别的成就作为NextID的那个
    private static int[] GetFirstAchievementID()
    {
        // There is one slot per AchievementType value. A slot stays 0 when the resource is missing
        // or when no chain start of that type is found.
        int[] ids = new int[Enum.GetValues(typeof(AchievementType)).Length];
        TextAsset asset = Resources.Load("Achievement", typeof(TextAsset)) as TextAsset;
        if (asset == null)
        {
            return ids;
        }
        List<Achievementinfo> infoList = new List<Achievementinfo>();
        HashSet<int> nextIDs = new HashSet<int>();
        // Each non-blank line of the resource is one JSON achievement record. Every NextID is
        // collected so that chain starts can be recognized afterwards.
        using (StreamReader stream = new StreamReader(new MemoryStream(asset.bytes)))
        {
            string line;
            while ((line = stream.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                // A malformed line throws here, and this method does not catch it.
                Achievementinfo info = JsonFx.Json.JsonReader.Deserialize<Achievementinfo>(line);
                infoList.Add(info);
                nextIDs.Add(info.NextID);
            }
        }
        foreach (Achievementinfo info in infoList)
        {
            // Type is 1-based, so Type 1 fills slot 0, and types outside the enum's range are
            // skipped.
            int index = info.Type - 1;
            // An ID that any record names as its NextID is not a chain start. Example: the Type 1
            // records 101→102→103 leave only 101.
            if (index < 0 || index >= ids.Length || nextIDs.Contains(info.ID))
            {
                continue;
            }
            // If a type has several chain starts, the smallest ID wins.
            if (ids[index] == 0 || info.ID < ids[index])
            {
                ids[index] = info.ID;
            }
        }
        return ids;
    }
}
