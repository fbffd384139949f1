/*
 * Runs the in-game shop. It reads the Resources asset "Shop", one ShopData JSON object per line,
 * and splits the items into a real-money table (price_type 1) and a jewel-priced table, both keyed
 * by ID. InitWithBCGameWorld must fill the tables before Start calls Init, because Init registers
 * each real-money ProductID with Unity IAP as a consumable. This class is also the IStoreListener
 * that receives the store's callbacks. Buy dispatches by type: type 2 spends jewels immediately,
 * while type 1 starts a store purchase guarded by a three-second cooldown and an in-progress flag,
 * and the item is granted later in ProcessPurchase. Results reach the UI as
 * UIManager.UIEventNotify events.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using System.IO;

public class BCShopManange : MonoBehaviour,IStoreListener {

	BCGameWorld  _ShareGameWorld;
	DataPlayer   _Data;

    public Dictionary<int,ShopData>  RMBShopDataDic;
    public Dictionary<int,ShopData>  JewelShopDataDic;

    string _CurrentProductId;

    void Start()
    {
        Init();
    }

    #region Unity收费接口

    /// <summary>
    /// Becomes 0 once the store reports at least one product, and stays -1 otherwise.
    /// </summary>
    private int m_SelectedItemIndex = -1;    
    bool m_PurchaseInProgress;                                  
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // BuyRMBItem searches this controller's products. The controller exists only after the
        // store has initialized.
        m_Controller = controller;
        Debug.Log("Available items:");      
        if (m_Controller.products.all.Length > 0)
        {
            m_SelectedItemIndex = 0;
        }
    }
    #endregion

    private UnityEngine.UI.Selectable m_InteractableSelectable;  
    private IStoreController m_Controller;                  
    bool isInit = false; 

    void Init()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Reads RMBShopDataDic, so InitWithBCGameWorld must already have filled it.
        foreach (ShopData data in RMBShopDataDic.Values)
            builder.AddProduct(data.ProductID, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }
    public void InitWithBCGameWorld(BCGameWorld world)
    {
        RMBShopDataDic = new Dictionary<int, ShopData>();
        JewelShopDataDic = new Dictionary<int, ShopData>();

        ShopData shopData;
        TextAsset shopBytes=Resources.Load("Shop", typeof(TextAsset)) as TextAsset;

        using (StreamReader sr=new StreamReader(new MemoryStream(shopBytes.bytes)))
        {
            string strJsonData;
            while((strJsonData=sr.ReadLine())!=null)
            {
                shopData=JsonReader.Deserialize<ShopData>(strJsonData);

                // Only price_type 1 counts as real money. Every other value, including 0, goes to
                // the jewel table, and a repeated ID in either table makes Add throw.
                if(shopData.price_type==1)
                {
                    RMBShopDataDic.Add(shopData.ID, shopData);
                }
                else
                {
                    JewelShopDataDic.Add(shopData.ID, shopData);
                }
            }
        }
		_ShareGameWorld=world;
        _Data = world.GetDataPlayer;
    }

    /// <summary>
    /// Cooldown flag for real-money purchases. Either CD or a store callback sets it back to true.
    /// </summary>
    bool _CanBuy=true;
    bool _CanBuyJewel = true;

    //商店购买
    public void Buy(int id,int type)
    {
        switch(type)
        {
            case 1:
                // For example, a second type-1 tap within three seconds of the first returns here
                // and does nothing.
                if(!_CanBuy)
                {
                    return;
                }
                else
                {
                    _CanBuy=false;
                    // The coroutine is started by name. After its three-second wait it reopens
                    // buying even if the store has not answered yet.
                    StartCoroutine("CD");
                    BuyRMBItem(id);
                }
                break;
		    case 2:
                // Jewel purchases have no cooldown; each call is checked only against the balance.
                BuyJewelItem(id);
			    break;
        }
    }
    IEnumerator CD()
    {
        yield return new WaitForSeconds(3f);
        _CanBuy = true;
    }
    void BuyJewelItem(int id)
    {
        // The price is checked before anything is deducted. With 50 jewels and a price of 80, the
        // not-enough notice is shown and nothing changes.
        int price=JewelShopDataDic[id].price;
        if(_Data.Jewel<price)
        {
            UIManager.UIEventNotify(UIEventType.ShowJewelNotEnough, null);
            return;
        }
        else 
        {
            _Data.Jewel-=price;
            UIManager.UIEventNotify(UIEventType.UpdateJewel,null);

            int itemID = JewelShopDataDic[id].item_ID;
            int itemNum = JewelShopDataDic[id].num;
            // The notice uses the display name from the object manager together with the
            // configured quantity.
            UIManager.UIEventNotify(UIEventType.ShowGotItem, new UIEventParam(BCGameWorld.ShareBCObjManger.GetObjName(itemID), itemNum));
            _ShareGameWorld.PlayerBagAddItem(itemID, itemNum);
        }
    }

    //Unity购买
    void BuyRMBItem(int id)
    {
        // The product id is stored before the in-progress check, so it is overwritten even when
        // this call returns early.
        _CurrentProductId = RMBShopDataDic[id].ProductID;
        if (m_PurchaseInProgress)
        {
            return;
        }

        // Linear search of the store's products for the configured id. If none matches, no
        // purchase starts and no wait screen is shown.
        int nCount=m_Controller.products.all.Length;
        Product product=null;
        for(int i=0;i<nCount;i++)
        {
            if(_CurrentProductId==m_Controller.products.all[i].definition.id)
            {
                product=m_Controller.products.all[i];
                break;
            }
        }

        if (product != null)
        {
            m_Controller.InitiatePurchase(product);
            // This flag blocks further real-money purchases until ProcessPurchase or
            // OnPurchaseFailed clears it.
            m_PurchaseInProgress = true;
            UIManager.UIEventNotify(UIEventType.ShowWait,null);
        }

    }

    //Unity购买成功
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log("Receipt: " + e.purchasedProduct.receipt);

        m_PurchaseInProgress = false;
        Product p = e.purchasedProduct;

        // Grants the first configured item whose ProductID matches. If none matches, nothing is
        // added, but the success notice below still appears.
        foreach (ShopData temdata in RMBShopDataDic.Values)
        {
            if (temdata.ProductID == p.definition.id)
            {
				_ShareGameWorld.PlayerBagAddItem(temdata.item_ID,temdata.num);
                break;
            }
        }
        UIManager.UIEventNotify(UIEventType.ShowBuyJewelSuccess, null);
		_CanBuy=true;
        UIManager.UIEventNotify(UIEventType.StopWait, null);
        // Complete tells the store that the purchase has been fully handled.
        return PurchaseProcessingResult.Complete;
    }

    //Unity购买失败
    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log("Purchase failed: " + item.definition.id);
        Debug.Log(r);
        // Clears both guards so the player can try again at once, then swaps the wait screen for
        // the offline notice.
        m_PurchaseInProgress = false;
        _CanBuy = true;
        UIManager.UIEventNotify(UIEventType.StopWait, null);
        UIManager.UIEventNotify(UIEventType.ShowOffLine, null);
    }

    //Unity初始化失败
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Billing failed to initialize!");
        // Other failure reasons write only the first log line.
        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                Debug.Log("Billing disabled!");
                break;
            case InitializationFailureReason.NoProductsAvailable:
                Debug.Log("No products available for purchase!");
                break;
        }
    }
}
