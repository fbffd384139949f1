/*
 * A static hub for UI events and panels. Handlers are kept per event type without duplicates and
 * are called in registration order. Dispatch iterates over a copy, so a handler may register
 * others while it runs. Each panel is instantiated once from Resources under GamePanelScript's
 * PanelObj and afterwards only shown or hidden. The first panel opened pauses the game. Closing
 * the last panel with continueGame resumes play only if a panel caused that pause.
 */
using UnityEngine;
using System.Collections.Generic;

//界面管理: 界面事件的注册和分发, 面板的打开和关闭
public static class UIManager
{
    public delegate void UIEventHander(UIEventType eventType, UIEventParam param);

    //有面板打开时为true, 此时不能投币
    public static bool OnUIEvent
    {
        // Recomputed on every read by scanning all created panels, so it also counts panels shown
        // or hidden by other code.
        get
        {
            foreach (GameObject panel in _PanelDic.Values)
            {
                if (IsOpen(panel))
                {
                    return true;
                }
            }
            return false;
        }
    }
    //场景界面打开时为true
    public static bool OnSceneUI;
    //任务界面打开时为true
    public static bool OnTaskUI;

    //各事件的处理函数
    private static Dictionary<UIEventType, List<UIEventHander>> _HanderDic = new Dictionary<UIEventType, List<UIEventHander>>();
    //生成过的面板
    private static Dictionary<PanelName, GameObject> _PanelDic = new Dictionary<PanelName, GameObject>();
    //是否是打开面板时暂停的游戏
    private static bool _PausedByPanel;

    //注册事件处理函数, 同一个函数只注册一次
    public static void RegisterUIEventHander(UIEventType eventType, UIEventHander hander)
    {
        List<UIEventHander> list;
        if (!_HanderDic.TryGetValue(eventType, out list))
        {
            list = new List<UIEventHander>();
            _HanderDic.Add(eventType, list);
        }
        if (!list.Contains(hander))
        {
            list.Add(hander);
        }
    }

    //通知所有注册了该事件的处理函数
    public static void UIEventNotify(UIEventType eventType, UIEventParam param)
    {
        List<UIEventHander> list;
        if (!_HanderDic.TryGetValue(eventType, out list))
        {
            return;
        }
        foreach (UIEventHander hander in list.ToArray())
        {
            hander(eventType, param);
        }
    }

    //打开面板: 第一次打开时在游戏界面下生成Resources中同名的面板预设, 之后显示同一个面板, 第一个面板打开时暂停游戏
    public static void UIOpenPanel(PanelName panelName)
    {
        GameObject panel;
        _PanelDic.TryGetValue(panelName, out panel);
        // Opening a panel that is already open does nothing and does not pause again.
        if (IsOpen(panel))
        {
            return;
        }
        // A panel that sits under an old root counts as absent, so a fresh copy is instantiated
        // and replaces the dictionary entry.
        GameObject prefab = IsMade(panel) ? panel : Resources.Load(panelName.ToString(), typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            Debug.Log("UIManager: no panel " + panelName);
            return;
        }
        // Only the first open panel records where the pause came from and pauses the game. Later
        // panels open without changing either.
        if (!OnUIEvent)
        {
            //已经暂停(如欢迎界面)时关闭面板后不继续游戏
            _PausedByPanel = BCGameWorld.MyGameState != GameState.Pause;
            BCGameWorld.GamePause();
        }
        if (prefab == panel)
        {
            panel.SetActive(true);
        }
        else
        {
            _PanelDic[panelName] = NGUITools.AddChild(PanelRoot(), prefab);
        }
    }

    //关闭面板: 隐藏面板(面板的事件处理函数还在写它), continueGame为true时最后一个面板关闭后继续游戏
    public static void UIClosePanel(PanelName panelName, bool continueGame)
    {
        GameObject panel;
        if (!_PanelDic.TryGetValue(panelName, out panel) || !IsOpen(panel))
        {
            return;
        }
        panel.SetActive(false);
        // Example: open Shop, then Config, then close Shop. Config is still open, so play stays
        // paused until Config closes too.
        if (!OnUIEvent && continueGame && _PausedByPanel)
        {
            _PausedByPanel = false;
            BCGameWorld.ContinueGame();
        }
    }

    //面板的父节点: 游戏界面(GameUINew)上GamePanelScript的PanelObj
    private static GameObject PanelRoot()
    {
        return GamePanelScript.Instance.PanelObj;
    }

    //面板已生成: 没被销毁, 且在当前的游戏界面下(重新开始游戏后, 上一局的面板不算)
    private static bool IsMade(GameObject panel)
    {
        // A destroyed panel compares equal to null under Unity's object equality, so it counts as
        // not made.
        return panel != null && panel.transform.parent == PanelRoot().transform;
    }

    //面板开着: 已生成且显示着
    private static bool IsOpen(GameObject panel)
    {
        return IsMade(panel) && panel.activeSelf;
    }
}
