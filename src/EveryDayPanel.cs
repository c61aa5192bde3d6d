/*
 * Shows a seven-day daily reward strip and pays out the current day's coins. Show reads the claim
 * count from PlayerPrefs, reduces it modulo 7, lights the icons for days already claimed and
 * labels the next reward. ButtonGetDailyGift pays the coins at that index, stores the advanced
 * count and today's date, then hides the panel. EndPanel reads the same date key to decide on its
 * gift banner, and Show must run before a claim because it sets the index.
 */
using UnityEngine;
using System;

public class EveryDayPanel : MonoBehaviour
{
    /// <summary>
    /// every day图片
    /// </summary>
    public GameObject[] everyDayGetIcons;
    public GameObject[] everyDayUnGetIcons;
    public UILabel getGiftLabelInfo;

    int getGiftNums;
    /// <summary>
    /// Coins for each day of the cycle, indexed by the reduced claim count.
    /// </summary>
    int[] giftNums = new int[] { 500, 500, 600, 600, 600, 800, 1000 };

    void Start() { }

    public void Show()
    {
        gameObject.SetActive(true);
        getGiftNums = PlayerPrefs.GetInt("GetDailyGiftNum", 0);
        // Example: a stored count of 9 gives 2, so two icons are lit and the next claim pays 600.
        getGiftNums = getGiftNums % 7;
        UpdateDailyIcon();
    }
    private void UpdateDailyIcon()
    {
        for (int i = 0; i < everyDayGetIcons.Length; i++)//领取过得
        {
            everyDayGetIcons[i].SetActive(false);
            everyDayUnGetIcons[i].SetActive(false);
        }
        for (int i = 0; i < everyDayGetIcons.Length; i++)//上面图片变亮，下面图片变暗
        {
            if (i < getGiftNums)
            {
                everyDayGetIcons[i].SetActive(true);
                everyDayUnGetIcons[i].SetActive(false);
            }
            else
            {
                everyDayGetIcons[i].SetActive(false);
                everyDayUnGetIcons[i].SetActive(true);
            }
        }
        getGiftLabelInfo.text = "GO AND GET +" + giftNums[getGiftNums];//领取提示更新
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void ButtonGetDailyGift()
    {
        GameManager.Instance.UpdateCoin(giftNums[getGiftNums]);//每日领取规则， 规则为当日数字坐标对应金币数 
        SoundManager.Instance.PlaySoundByType(GameSoundType.UIOpenGift);
        // After day index 6 the stored count becomes 7, which Show reduces back to 0, restarting
        // the cycle.
        getGiftNums++;
        PlayerPrefs.SetInt("GetDailyGiftNum", getGiftNums);
        DateTime today = System.DateTime.Now.Date;
        PlayerPrefs.SetString("GetDailyGiftDay", today.ToShortDateString());//记录当日和领取礼物 奖励相同的数字位
        PlayerPrefs.Save();
        Hide();
    }

    private void ButtonClose()
    {
        Hide();
    }
}
