/*
 * Main menu that leads to the character panel, the sound toggle, the VIP purchase, the
 * leaderboards and an in-app bundle offer. The sound icon sprite follows GameManager.SoundOff on
 * Start, on every Show and after each toggle. While newCharTip is open, the character, no-ads,
 * mute and leaderboard buttons return without acting. PurchaseOK grants the bundle of two
 * characters, 1000 coins and a VIP flag, then selects newPlayerId and resets the game.
 */
using UnityEngine;

public class MenuPanel : MonoBehaviour
{

    //UI
    public GameObject newCharTip;//人物资料二次提示
    public UISprite SoundIcon;//音乐开关

    //Start
    void Start()
    {
        if (GameManager.SoundOff)
        {
            SoundIcon.spriteName = "jy";
        }
        else
        {
            SoundIcon.spriteName = "sy";
        }
    }
    //展示界面时更新音乐显示状态
    public void Show()
    {
        gameObject.SetActive(true);
        if (GameManager.SoundOff)
        {
            SoundIcon.spriteName = "jy";
        }
        else
        {
            SoundIcon.spriteName = "sy";
        }
        SDKManager.Instance.ShowBanner();
    }
    //界面消失
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowNewCharTip()
    {
        newCharTip.SetActive(true);
    }

    public void CloseNewCharTip()
    {
        newCharTip.SetActive(false);
    }

    //内购指令 - 购买新角色
    public void BtnPurchaseNewChar()
    {
        SDKManager.Instance.Purchase("com.meltavik.surfervsshark.shipcombo01", true, 1);
    }
    //购买成功，逻辑处理
    public void PurchaseOK(string iapId)
    {
        // iapId is not read; the bundle contents are fixed.
        GameManager.Instance.UnLockCharacterById("006");
        GameManager.Instance.UnLockCharacterById("010");
        GameManager.Instance.UpdateCoin(1000);
        PlayerPrefs.SetInt("meltavik_vip", 1);
        PlayerPrefs.Save();
        GameManager.mCurrentCharId = GameManager.Instance.newPlayerId;
        GameManager.Instance.SaveData();
        GameManager.Instance.GameReset();
        CloseNewCharTip();
    }
    //界面按钮
    //角色按钮
    public void BtnCharacter()
    {
        if (newCharTip.activeSelf)
        {
            return;
        }
        // The menu hides first, then the character panel is shown, and its OnEnable centers the
        // current character.
        GameManager.Instance.menuPanel.Hide();
        GameManager.Instance.characterPanel.Show();
    }
    //购买VIP按钮
    public void BtnNoAds()
    {
        if (newCharTip.activeSelf)
        {
            return;
        }
        GameManager.Instance.PurchaseVIP();
    }
    //声音按钮
    public void BtnMute()
    {
        if (newCharTip.activeSelf)
        {
            return;
        }
        // The flag is stored as 1 or 0 under SoundOff; muting disables the main camera's
        // AudioListener and sets the global volume to 0, unmuting restores both, and Camera.main
        // must carry an AudioListener or the call throws.
        GameManager.SoundOff = !GameManager.SoundOff;
        PlayerPrefs.SetInt("SoundOff", GameManager.SoundOff ? 1 : 0);
        PlayerPrefs.Save();
        if (!GameManager.SoundOff)
        {
            Camera.main.GetComponent<AudioListener>().enabled = true;
            AudioListener.volume = 1;
        }
        else
        {
            Camera.main.GetComponent<AudioListener>().enabled = false;
            AudioListener.volume = 0;
        }
        if (GameManager.SoundOff)
        {
            SoundIcon.spriteName = "jy";
        }
        else
        {
            SoundIcon.spriteName = "sy";
        }
    }
    //排行榜按钮
    public void BtnAds()
    {
        if (newCharTip.activeSelf)
        {
            return;
        }
        SDKManager.Instance.ShowLeaderboards();
    }

}
