/*
 * Builds name-to-asset lookup tables at startup from the Resources text asset "GameAsset", which
 * holds one JSON object per line, and then hands control to the game world. Awake sets the static
 * Instance, keeps this object alive across scene loads, creates both dictionaries and runs
 * Loading. Loading ends by calling BCGameWorld.Instance.GameStart, so the static getters can be
 * used only after this Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using JsonFx.Json;
//资源加载类

public class BCResourcesLoader : MonoBehaviour 
{
	public static BCResourcesLoader Instance;

	//Dictionary
	public Dictionary<string, GameObject> GameObjecResDic = null;   //预设资源Map
	public Dictionary<string, Texture> TextureResDic = null;     //图片资源Map

    public readonly static string PathURL = "jar:file:///" + Application.dataPath + "!/assets/";

    private void Awake()
    {
		Instance=this;
		DontDestroyOnLoad (this.gameObject);
        GameObjecResDic=new Dictionary<string, GameObject>();
        TextureResDic=new Dictionary<string, Texture>();
        Loading();
    }

	//获取图片资源
	public static Texture GetTexRes(string name)
	{
		// Indexes the dictionary directly, so an unknown name throws KeyNotFoundException;
		// GetGameModRes returns null in that case instead.
		return Instance.TextureResDic[name];
	}

	//获取预设资源
	public static GameObject GetGameModRes(string name)
	{
		return Instance.GameObjecResDic.ContainsKey(name) ? Instance.GameObjecResDic[name] : null;
	}

    void Loading()  //读取JSON文件
    {
		TextAsset gameAssetBytes = Resources.Load("GameAsset") as TextAsset;
        GameAssetJson gameAssetJson;
        using (StreamReader sr = new StreamReader(new MemoryStream(gameAssetBytes.bytes)))
        {
			string strJsonData;
			while ((strJsonData = sr.ReadLine()) != null)
            {
                gameAssetJson = JsonReader.Deserialize<GameAssetJson>(strJsonData);
                // A ResName of the literal text "null" marks a row that loads nothing, so the row
                // adds no key.
                if(gameAssetJson.ResName=="null")
                { 
                }
                else 
                if (gameAssetJson.Type == 0)  //预设资源
                {
					GameObject go=Resources.Load(gameAssetJson.ResName,typeof(GameObject)) as GameObject;
                    // Add throws on a repeated Name, which ends Loading before GameStart is
                    // reached.
                    GameObjecResDic.Add(gameAssetJson.Name, go);
                }
                else    //图片资源
                {
					Texture tex=Resources.Load(gameAssetJson.ResName,typeof(Texture)) as Texture;
                    TextureResDic.Add(gameAssetJson.Name, tex);
                }
            }
        }
        //游戏载入完毕
        BCGameWorld.Instance.GameStart();		
    }
}
