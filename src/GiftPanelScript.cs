/*
 * Keeps a gift selection panel hidden until a ShowGiftPanel event opens it with every slot
 * deselected. Clicking a GiftShow slot selects it and deselects the previous one, so at most one
 * slot is highlighted. The sell and close buttons both just hide the panel.
 */
using UnityEngine;

public class GiftPanelScript : MonoBehaviour {

    //显示4,6,10个格子
    public const int SHOWONE = 0;
    public const int SHOWTWO = 1;
    public const int SHOWTHREE = 3;
    public const int SHOWFOUR = 6;
    public const int SHOWFIVE = 10;

    public GameObject GiftShowObj;

    public static GiftPanelScript Instance;

    //record canbeshow gift's position 
    public Vector2[] ShowPosArray;

    //record how many gift can be shown
    private int _LastShowNum;

    //the object of showing gift
    public GiftShowScript[] GiftShowArray;
    

    /// <summary>
    /// -1 means no slot is selected; Show resets it to this value.
    /// </summary>
    private int _CurrentIndex = -1;

    private GiftShowScript _LastShowScript;

    void Awake()
    {
        // Instance is set before Hide, which reads it, and the static handler stays registered
        // while the object is inactive.
        Instance = this;
        UIManager.RegisterUIEventHander(UIEventType.ShowGiftPanel, OnEvent);
        Hide();
    }

    private static void Show()
    {
        Instance.gameObject.SetActive(true);
        foreach (GiftShowScript s in Instance.GiftShowArray)
        {
            s.Select(false);
        }

        Instance._CurrentIndex = -1;
        Instance._LastShowScript = null;

    }

    private static void Hide()
    {
        Instance.gameObject.SetActive(false);
    }

    public void OnClickEventEntry(GameObject obj)
    {
        if (obj.name == "SellButton")
        {
            //sell btn
            Hide();
        }
        else if (obj.name == "XButton")
        {
            //close giftpanel
            Hide();
        }
        else if (obj.name == "GiftShow")
        {
            GiftShowScript show = obj.GetComponent<GiftShowScript>();

            // Clicking the already selected slot changes nothing.
            if (show.Index == _CurrentIndex)
                return;
            if (_LastShowScript != null)
            {
                _LastShowScript.Select(false);
            }

            _CurrentIndex = show.Index;
            _LastShowScript = show;

            show.Select(true);
        }
    }

    /// <summary>
    /// Called when the event occur.
    /// </summary>
    /// <param name='eventtype'>
    /// Eventtype.
    /// </param>
    /// <param name='param'>
    /// Parameter.
    /// </param>
    public static void OnEvent(UIEventType eventtype, UIEventParam param)
    {
        if (eventtype == UIEventType.ShowGiftPanel)
        {
            Show();
        }
    }
	
}
