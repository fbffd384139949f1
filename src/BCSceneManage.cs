/*
 * Swaps the per-level scene objects using the Resources asset "SceneRes", which holds one SceneRes
 * JSON object per line keyed by SceneID. InitWithGameWorld must run first, because it caches the
 * four parent transforms from the world and fills the config table. ChangeScene handles the main
 * scene, basket, tongue and tree in turn. For each one it destroys the previous instance and
 * instantiates the prefab named in the config row, which it looks up through
 * BCResourcesLoader.GetGameModRes, under that part's parent. The GameLevel component on the main
 * scene becomes the current level. The transition effect and basket visibility are set by separate
 * calls.
 */
using System.Linq.Expressions;
using UnityEngine;
using System.Collections.Generic;
using System.Resources;
using JsonFx.Json;
using System.IO;

/// <summary>
/// One line of the SceneRes config. Each string field names a prefab in BCResourcesLoader's
/// GameObject table.
/// </summary>
public class SceneRes                               //从配置文件中读取的对象
{
    public int SceneID;
    public string MainScene;
    public string Basket;
    public string Tongue;
    public string SceneTree;
    public string SceneChangeEffect;
    public string SceneFly;
}

public class BCSceneManage : MonoBehaviour {
    //二级容器.场景的实例根节点.在这里无导航
    private Dictionary<int, SceneRes> _BCSceneResDic = null;

    Transform _BasketRoot = null;
    Transform _SceneMainRoot = null;
    Transform _TongueRoot = null;
    Transform _TreeRoot = null;
    /// <summary>
    /// Scratch slot that ChangeScene reuses for each prefab lookup in turn.
    /// </summary>
    GameObject _Prefab;

    //当前游戏实例
    GameLevel _CurrentGameLevel = null;
    GameObject _GameMainScene = null;
    GameObject _GameBasket = null;
    GameObject _GameTongue = null;
    GameObject _GameTree = null;
    GameObject _GameFly = null;
    GameObject _GameSceneEffect = null;

    public void InitWithGameWorld(BCGameWorld World)
    {
        _BasketRoot = World.GameBasket;
        _TongueRoot = World.GameTongue;
        _TreeRoot = World.GameTree.transform;
        _SceneMainRoot = World.GameMainScene;

        LoadSceneResConfig();
    }
    /// <summary>
    /// Returns false and leaves _BCSceneResDic null when the asset is missing. A repeated SceneID
    /// makes Add throw and stops the load partway.
    /// </summary>
    bool LoadSceneResConfig()
    {
        
        TextAsset sceneResBytes= Resources.Load("SceneRes") as TextAsset;
        if (sceneResBytes == null)
        {
            return false;    
        }
        _BCSceneResDic=new Dictionary<int, SceneRes>();

        SceneRes res ;
        using (StreamReader sr = new StreamReader(new MemoryStream(sceneResBytes.bytes)))
        {
            string strJsonData;
            while ((strJsonData = sr.ReadLine()) != null)
            {
                res = JsonReader.Deserialize<SceneRes>(strJsonData);
                _BCSceneResDic.Add(res.SceneID, res);
            }
            return true;
        }
    }
    GameObject GetSceneMain(int id)
    {
        // An id missing from the config throws KeyNotFoundException. A name missing from the
        // loader yields null, which ChangeScene takes to mean that the scene has no object of this
        // kind.
        return BCResourcesLoader.GetGameModRes(_BCSceneResDic[id].MainScene);
    }
    GameObject GetSceneBasket(int id)
    {
        return BCResourcesLoader.GetGameModRes(_BCSceneResDic[id].Basket);
    }
    GameObject GetSceneTree(int id)
    {
        return BCResourcesLoader.GetGameModRes(_BCSceneResDic[id].SceneTree);
    }
    GameObject GetSceneTongue(int id)
    {
        return BCResourcesLoader.GetGameModRes(_BCSceneResDic[id].Tongue);
    }
    GameObject GetSceneChangeEffect(int id)
    {
        return BCResourcesLoader.GetGameModRes(_BCSceneResDic[id].SceneChangeEffect);
    }
    public GameObject GetSceneFly(int id)
    {
        return BCResourcesLoader.GetGameModRes(_BCSceneResDic[id].SceneFly);
    }

    public GameLevel ChangeScene(int id)
    {
        if (_CurrentGameLevel != null)
        {
            // The old level is told to leave before any of its objects are destroyed.
            _CurrentGameLevel.LeaveLevel();
        }
        _CurrentGameLevel = null;

        if (_GameMainScene != null)
        {
            Destroy(_GameMainScene);
        }
        if ((_Prefab = GetSceneMain(id)) != null)
        {
            _GameMainScene = Instantiate(_Prefab);
            _GameMainScene.transform.parent = _SceneMainRoot;
            _GameMainScene.transform.localPosition = Vector3.zero;
            _CurrentGameLevel = _GameMainScene.GetComponent<GameLevel>();
        }

        if (_GameBasket != null)
        {
            Destroy(_GameBasket);
        }
        if ((_Prefab = GetSceneBasket(id)) != null)
        {
            _GameBasket = Instantiate(_Prefab);
            _GameBasket.transform.parent = _BasketRoot;
            _GameBasket.transform.localPosition = Vector3.zero;
        }

        if (_GameTongue)
        {
            Destroy(_GameTongue);
        }
        if ((_Prefab = GetSceneTongue(id)) != null)
        {
            _GameTongue = Instantiate(_Prefab);
            _GameTongue.transform.parent = _TongueRoot;
            // The tongue sits 5 units along its parent's local z axis, unlike the other parts,
            // which are placed at their parent's origin.
            _GameTongue.transform.localPosition = new Vector3(0, 0, 5);
        }

        if (_GameTree)
        {
            Destroy(_GameTree);
        }
        if ((_Prefab = GetSceneTree(id)) != null)
        {
            _GameTree = Instantiate(_Prefab);
            _GameTree.transform.parent = _TreeRoot;
            _GameTree.transform.localPosition = Vector3.zero;
        }

        // InitializeLevel is called only after all four parts have been replaced.
        _CurrentGameLevel.InitializeLevel();
        
        return _CurrentGameLevel;
    }

    public void CreateChangeSceneEffect(int id)
    {
        if (_GameSceneEffect != null)
        {
            Destroy(_GameSceneEffect);
        }
        // Replaces any earlier effect. No parent is given, so the effect is created at the scene
        // root with the prefab's own transform.
        _GameSceneEffect = Instantiate(GetSceneChangeEffect(id));
        
    }

    public void SetBasketState(bool b)
    {
        // Only toggles the active state of the basket made by the last ChangeScene and never
        // destroys it.
        _GameBasket.SetActive(b);
    }

}
