/*
 * Thin wrapper that forwards ads, purchases, screen recording, sharing, leaderboards and analytics
 * calls to the static SdkBridge. It attaches itself to GameManager's object on first use. Because
 * the bridge answers through callbacks, it remembers the pending request kind in showAdsType and
 * purchaseCate so that each result reaches the right panel or GameManager handler. A saved VIP
 * flag set by GameManager.PurchaseVIPOK suppresses banners and interstitials.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SDKManager : MonoBehaviour {
    private static SDKManager m_Instance = null;

    private int showAdsType;
    private int purchaseCate;

    private string googleStoreUrl = "https://play.google.com/store/apps/details?id=com.meltavik.surfervsshark";

    /// <summary>
    /// m_Instance is assigned only here, so the component is always added to GameManager's object,
    /// and GameManager.Instance must already exist.
    /// </summary>
    public static SDKManager Instance
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = GameManager.Instance.gameObject.AddComponent<SDKManager>();
            }
            return m_Instance;
        }
    }

    public void InitSDK()
    {
        // These product keys are registered with the payment layer before any purchase; the first
        // is the one GameManager.PurchaseVIP buys.
        string[] produceKeyArr = { "com.meltavik.surfervsshark.ghskyvip", "com.meltavik.surfervsshark.shipcombo01"};
        SdkBridge.SDK_Init();
        SdkBridge.PAY_Init(produceKeyArr);
    }


    public void DF_ShareWithPic(string msg, string url, string picPath)
    {
        SdkBridge.DF_ShareWithPic(msg, url, picPath);
    }

    #region EP
    /// <summary>
    /// 视频录制是否可用
    /// 条件：
    /// 1 手机至少含有一个（前置或后置）摄像头.
    /// 2 手机至少含有一个麦克风
    /// </summary>
    public bool EP_IsSupport()
    {
        return SdkBridge.EP_IsSupport();
    }

    public bool EP_FaceCamIsSupport()
    {
        return SdkBridge.EP_FaceCamIsSupport();
    }

    public bool EP_IsRecording()
    {
        return SdkBridge.EP_IsRecording();
    }

    public void EP_StartRecord()
    {
        SdkBridge.EP_StartRecord();
    }

    public void EP_StopRecord()
    {
        SdkBridge.EP_StopRecord();
    }

    /// <summary>
    /// 小于2个视频，则弹出我的视频分享页，否则弹出分享窗口。
    /// </summary>
    public void EP_ShowMainPage()
    {
        SdkBridge.EP_ShowMainPage();
    }

    public void EP_OpenFaceCamera()
    {
        SdkBridge.EP_OpenFaceCamera();
    }

    public void EP_CloseFaceCamera()
    {
        SdkBridge.EP_CloseFaceCamera();
    }

    public void EP_ShowSharingModal()
    {
        SdkBridge.EP_ShowSharingModal();
    }

    public void EP_SetMetadata(string key, object value)
    {
        SdkBridge.EP_SetMetadata(key, value);
    }

    public bool EP_FaceCamIsRecordingPermissionGranted()
    {
        return SdkBridge.EP_FaceCamIsRecordingPermissionGranted();
    }

    public bool EP_FaceCamIsSessionRunning()
    {
        return SdkBridge.EP_FaceCamIsSessionRunning();
    }

    public void EP_FaceCamRequestRecordingPermission()
    {
        SdkBridge.EP_FaceCamRequestRecordingPermission();
    }
    #endregion

    public void UmengGameEvent(string eventKey)
    {
        SdkBridge.UM_Event(eventKey);
    }

    public string GetUmengGameConfig(string key)
    {
        return SdkBridge.UM_GetConfigParamForKey(key);
    }

    #region AD
    public void HideBanner()
    {
        // VIP players skip the bridge call entirely.
        if (PlayerPrefs.GetInt("meltavik_vip", 0) > 0)
        {
            return;
        }
        SdkBridge.AD_HideBanner();
    }

    public void ShowBanner()
    {
        // No banner before the first finished round in this run.
        if (GameManager.GameCount < 1)
        {
            return;
        }
        if (PlayerPrefs.GetInt("meltavik_vip", 0) > 0)
        {
            return;
        }
        SdkBridge.AD_ShowBanner();
    }

    public void ShowInterstitial()
    {
        if (PlayerPrefs.GetInt("meltavik_vip", 0) > 0)
        {
            return;
        }
        // When the remote config value is "on", Random.Range(0, 3) yields 0, 1 or 2, so one round
        // in three plays a video ad of type 0 and the rest show an interstitial.
        if (GetUmengGameConfig("SDKCombo_ShowVideo").Equals("on"))
        {
            if (UnityEngine.Random.Range(0, 3) < 1)
            {
                 PlayVideoAd();
            }
            else
            { 
                SdkBridge.AD_ShowInterstitial();
            }
        }
        else
        {
            SdkBridge.AD_ShowInterstitial();
        }
    }

    public bool CanPlayVideoAd()
    {
        return SdkBridge.AD_CanPlayAd();
    }

    public void PlayVideoAd(int type = 0)
    {
        // Held until the callback runs; a second request before then overwrites it, and the
        // callback routes by the newer type.
        showAdsType = type;
        SdkBridge.AD_PlayAd(PlayVideoAdFinished);
    }

    protected void PlayVideoAdFinished(int result)
    {
        // A result of 1 rewards by type: 0 goes to the end panel, 1 gives GameManager's 200 coins
        // and 2 revives. Any other result cancels only a type 2 revive.
        if (result == 1)
        {
            if (showAdsType == 0)
            {
                GameManager.Instance.endPanel.PlayAdsSuccess();
            }
            else if (showAdsType == 1)
            {
                GameManager.Instance.PlayAdsSuccess();
            }
            else if (showAdsType == 2)
            {
                GameManager.Instance.revivePanel.ReviveOK();
            }
        }
        else
        {
            if (showAdsType == 2)
            {
                GameManager.Instance.revivePanel.ReviceCancel();
            }
        }
    }
    #endregion

    #region PAY
    /// <summary>
    /// 5.1Resort Product
    /// </summary>
    public void ResortProduct()
    {
        SdkBridge.PAY_ResortProduct(ResortProductCallBack);
    }

    protected void ResortProductCallBack(List<string> product)
    {
        // An empty list does nothing; each restored id is handed to the character panel.
        if (product.Count > 0)
        {
            Debug.Log("ResortProduct ok");
            foreach (string item in product)
            {
                GameManager.Instance.characterPanel.RestoreOK(item);
            }
        }
    }


    public void Purchase(string productKey,bool nonConsume,int cate=0)
    {
        // Category 0 routes a successful purchase to GameManager's VIP handler, and any other
        // value goes to the menu panel.
        purchaseCate = cate;
        if (nonConsume)
        {
            SdkBridge.PAY_PurchaseNonConsumableProduct(productKey, PurchaseCallBack);
        }
        else
        {
            SdkBridge.PAY_PurchaseConsumableProduct(productKey, PurchaseCallBack);
        }
    }

    protected void PurchaseCallBack(bool result,object callback)
    {
        // A failed purchase is ignored; on success the callback object's string form is passed on
        // as the product id.
        if (result)
        {
            if (purchaseCate == 0)
            {
                GameManager.Instance.PurchaseVIPOK(callback.ToString());

            }else
            {
                GameManager.Instance.menuPanel.PurchaseOK(callback.ToString());
            }
        }
    }

    /// <summary>
    /// Gets the price of all product.
    /// </summary>
    /// <returns>Product key value.</returns>
    public Hashtable GetAllProductPrice()
    {
        return SdkBridge.PAY_GetAllProductPrice();
    }
    #endregion

    #region GameCenter
    public bool GameServerIsConnected()
    {
        return SdkBridge.GC_IsSupport();
    }

    public void GameCenterConnect()
    {
        SdkBridge.GC_Init();
    }

    public void GameCenterDisconnect()
    {
    }

    public void ShowLeaderboards()
    {
        SdkBridge.GC_ShowLeaderboard();
    }

    public void ShowLeaderboard(string leaderboardKey)
    {
    }

    /// <summary>
    /// Sends the leaderboard.
    /// </summary>
    /// <param name="leaderboardKey">Leaderboard identifier.</param>
    /// <param name="score">Score.</param>
    public void SendLeaderboard(string leaderboardKey, int score)
    {
        // The bridge takes the score first and the key second, the reverse of this method's
        // parameters.
        SdkBridge.GC_ReportGameScore(score, leaderboardKey);
    }

    public void ShowAchievements()
    {
        SdkBridge.GC_ShowAchievements();
    }

    public void UnlockAchievement(string achievementKey)
    {
    }
    #endregion

    #region Rating
    /// <summary>
    /// Rates the game.
    /// </summary>
    public void RateGame()
    {
        // Opens the store page held in googleStoreUrl in the system browser.
        Application.OpenURL(googleStoreUrl);
    }
    #endregion

    #region Email us for help
    public void sendHelpToEmail()
    {
        SdkBridge.Tool_EmailNewSupportTicket("City Runner", "support@mail.example",String.Empty);
    }
    #endregion
}
