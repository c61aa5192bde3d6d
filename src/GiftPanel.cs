/*
 * Runs the prize-box screen: opening the box plays its animation, and 0.8 seconds later a splash
 * and a coin reward follow. OnEnable puts the screen back into its closed-box state with the open
 * button showing. PrizeButton calls OpenBox and schedules SplashEffect, which calls RandPrize to
 * grant coins, advance and save the prize stage, stamp the free-spin date and swap to the continue
 * button. Both the continue and close buttons lead to the end panel.
 */
using UnityEngine;

public class GiftPanel : MonoBehaviour
{

    public GameObject prizeLight;
    public GameObject prizeBoxAncthor;
    public GameObject effect;
    public PrizeBox prizeBox;

    public GameObject BtnPre;
    public GameObject BtnBehind;
    public GameObject giftContent;
    public UILabel giftLabel;
    public UILabel buttomTip;
    public TweenAlpha splash;

    void Start() { }

    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 开启或关闭需要这个界面隐藏得物体
    /// </summary>
    void OnEnable()
    {
        effect.SetActive(false);
        prizeBox.gameObject.SetActive(true);
        prizeLight.SetActive(true);
        prizeBoxAncthor.SetActive(true);
        giftContent.SetActive(false);
        splash.enabled = false;
        splash.gameObject.SetActive(false);
        BtnPre.SetActive(true);
        BtnBehind.SetActive(false);
        buttomTip.gameObject.SetActive(false);
    }
    void OnDisable()
    {
        if (prizeLight)
        {
            prizeLight.SetActive(false);
        }
        if (prizeBoxAncthor)
        {
            prizeBoxAncthor.SetActive(false);
        }
        if (effect)
        {
            effect.SetActive(false);
        }
    }

    void Update()
    {
        // PC
        if (Input.GetMouseButtonDown(0))
        {
            if (!prizeBox.open)
            {
            }
        }
    }
    /// <summary>
    /// 开箱子需要
    /// </summary>
    void SplashEffect()
    {
        splash.gameObject.SetActive(true);
        splash.enabled = true;
        splash.Reset();
        RandPrize();
    }
    /// <summary>
    /// 随机获取奖励
    /// </summary>
    void RandPrize()
    {
        effect.SetActive(true);
        int tempNum = 30;
        int tempPrizeStage = PlayerPrefs.GetInt("PrizeStage", 0);
        // The very first prize pays GameManager.mGachaGold; later ones pay 20 to 44, since the
        // integer Random.Range excludes 45.
        if (tempPrizeStage == 0)//必须拿到gacha对应的3个数值
        {
            tempNum = GameManager.mGachaGold;
        }
        else
        {
            tempNum = Random.Range(20, 45);
        }
        // The stage only grows here, so only stage 0 takes the fixed amount.
        tempPrizeStage++;
        GameManager.Instance.UpdateCoin(tempNum);
        giftLabel.text = tempNum + "@";
        giftContent.SetActive(true);
        giftContent.GetComponent<TweenScale>().Reset();
        giftContent.GetComponent<TweenScale>().enabled = true;
        PlayerPrefs.SetInt("PrizeStage", tempPrizeStage);
        PlayerPrefs.Save();
        GameManager.Instance.SetLastFreeSpinDateAsNow();
        buttomTip.gameObject.SetActive(true);
        SoundManager.Instance.PlaySoundByType(GameSoundType.UIOpenGift);
        BtnPre.SetActive(false);
        BtnBehind.SetActive(true);
    }

    //打开宝箱
    private void PrizeButton()
    {
        // A box whose open flag is set is neither opened nor rewarded again.
        if (!prizeBox.open)
        {
            prizeBox.OpenBox();
            Invoke("SplashEffect", 0.8f);
        }
    }
    //领取成功，结算
    private void PlayButton()
    {
        gameObject.SetActive(false);
        GameManager.Instance.endPanel.Show();
    }
    //关闭按钮，退出界面
    private void CloseButton()
    {
        gameObject.SetActive(false);
        GameManager.Instance.endPanel.Show();
    }
}
