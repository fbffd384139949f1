/*
 * Shows the welcome panel when either welcome event arrives and starts the coin game when
 * EnterButton is clicked. Awake stores the singleton, registers the static handler for both events
 * and hides the panel. The handler reaches the panel through Instance, so Awake must run before
 * any welcome event is sent.
 */
using UnityEngine;

//欢迎界面: 载入后显示欢迎或离开期间得到的金币, 点击进入开始游戏
public class WelcomePanelScript : MonoBehaviour
{
    public UILabel WelcomeLabel;

    //欢迎文字
    public string WelcomeMessage;
    //得到金币的文字, N换成金币数
    public string CoinMessage;

    public static WelcomePanelScript Instance;

    //在Awake中注册: 游戏载入后第一帧的Update就发出欢迎事件
    void Awake()
    {
        Instance = this;
        UIManager.RegisterUIEventHander(UIEventType.ShowNoCoinWelcomePanel, OnEvent);
        UIManager.RegisterUIEventHander(UIEventType.ShowCoinWelcomePanel, OnEvent);
        Hide();
    }

    public void OnClickEventEntry(GameObject obj)
    {
        if (obj.name == "EnterButton")
        {
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
            Hide();
            BCGameWorld.CoinGame();
        }
    }

    public static void OnEvent(UIEventType type, UIEventParam param)
    {
        if (type == UIEventType.ShowCoinWelcomePanel)
        {
            // Every capital N is replaced. Example: "You got N coins" with Num 120 becomes "You
            // got 120 coins".
            Instance.WelcomeLabel.text = Instance.CoinMessage.Replace("N", param.Num.ToString());
        }
        else
        {
            Instance.WelcomeLabel.text = Instance.WelcomeMessage;
        }
        Instance.gameObject.SetActive(true);
    }

    private static void Hide()
    {
        Instance.gameObject.SetActive(false);
    }
}
