/*
 * Builds the results screen after a run: it shows the score, records and submits the best score,
 * and decides which promo banners slide in. Show hides all four banners and parks them at x -1500,
 * then each Update*Banner method decides whether to show its own. The rate decision must come
 * first because the ads banner is suppressed whenever the rate banner is chosen. Button handlers
 * pass ads, rating, leaderboards and sharing to SDKManager, and PlayAdsSuccess grants the ad
 * reward.
 */
using UnityEngine;

public class EndPanel : MonoBehaviour
{

    /// <summary>
    /// 界面
    /// </summary>
    public GameObject bannerAds;
    public GameObject bannerGift;
    public GameObject bannerPrize;
    public GameObject bannerRate;

    /// <summary>
    /// 得分
    /// </summary>
    public UILabel scoreLabel;
    public UILabel highscoreLabel;


    public GameObject giftButton;
    public GameObject adsButton;
    public GameObject rateButton;

    public UILabel giftLable;
    public UILabel prizeLable;
    public UILabel adsLabel;
    public UILabel rateLabel;
    public GameObject coinTag;

    bool showAds = false;
    bool showPrize = false;
    bool showGift = false;
    bool showRate = false;

    void Start() { }
    /// <summary>
    /// 显示几个banner
    /// </summary>
    public void Show()
    {
        bannerAds.SetActive(false);
        bannerGift.SetActive(false);
        bannerPrize.SetActive(false);
        bannerRate.SetActive(false);
        coinTag.SetActive(false);
        bannerAds.transform.position = new Vector3(-1500, bannerAds.transform.position.y);
        bannerGift.transform.position = new Vector3(-1500, bannerGift.transform.position.y);
        bannerPrize.transform.position = new Vector3(-1500, bannerPrize.transform.position.y);
        bannerRate.transform.position = new Vector3(-1500, bannerRate.transform.position.y);

        gameObject.SetActive(true);
        scoreLabel.text = GameManager.Score + string.Empty;
        // Only a strictly higher score replaces the stored best, written to PlayerPrefs under
        // HighScore; the leaderboard call below sends that best score, not this run's score.
        if (GameManager.Score > GameManager.HighScore)
        {   //更新分数
            GameManager.HighScore = GameManager.Score;
            PlayerPrefs.SetInt("HighScore", GameManager.HighScore);
        }

        SDKManager.Instance.SendLeaderboard(
            GPGSIds.leaderboard_total_leaderboard,
            GameManager.HighScore);
        highscoreLabel.text = "TOP " + GameManager.HighScore;
        //rate
        UpdateRateBanner();
        UpdateAdsBanner();
        UpdateGiftBanner();
        UpdatePrizeBanner();
        GameManager.Instance.SaveData();
    }
    //rate
    private void UpdateRateBanner()
    {
        // Integer Random.Range excludes 10, so 3 of the values 0 to 9 pass, a 30% chance, and only
        // while appraise is 0 and fewer than three characters are unlocked.
        if (PlayerPrefs.GetInt("appraise") == 0 && Random.Range(0, 10) < 3 && GameManager.Instance.GetUnlockCharacterNum() < 3)
        {
            showRate = true;
        }
        else
        {
            showRate = false;
        }
        rateLabel.text = "Rate Us";
        if (showRate)
        {
            // Resetting and enabling the TweenPosition replays the slide-in each time the screen
            // opens.
            bannerRate.GetComponent<TweenPosition>().Reset();
            bannerRate.GetComponent<TweenPosition>().enabled = true;
            bannerRate.SetActive(true);
        }
    }
    //获取金币
    private void UpdateAdsBanner()
    {
        // At most one of the rate and ads banners appears, which is why UpdateRateBanner must set
        // showRate first.
        if (CanPlayAds() && !showRate)
        {
            showAds = true;
            // Turned back on here because PlayAdsSuccess hides the button after a reward.
            adsButton.SetActive(true);
        }
        else
        {
            showAds = false;
        }
        adsLabel.text = "Earn Coin";
        if (showAds)
        {
            bannerAds.GetComponent<TweenPosition>().Reset();
            bannerAds.GetComponent<TweenPosition>().enabled = true;
            bannerAds.SetActive(true);
        }
    }

    /// <summary>
    /// 每日领取banner
    /// </summary>
    private void UpdateGiftBanner()
    {
        // Whole days between today and the last claim date that EveryDayPanel stores: a claim
        // yesterday gives 1 and shows the banner, a claim today gives 0 and hides it.
        System.TimeSpan ts = System.DateTime.Now.Date -
        System.DateTime.Parse(PlayerPrefs.GetString("GetDailyGiftDay", "2014-01-01"));
        if (PlayerPrefs.GetString("GetDailyGiftDay", "2014-01-01") == null
            || PlayerPrefs.GetString("GetDailyGiftDay", "2014-01-01") == string.Empty)
        {
            showGift = true;
        }
        else
        {
            if (ts.Days >= 1)
            {
                showGift = true;
            }
            else
            {
                showGift = false;
            }
        }
        giftLable.text = "GIFT";
        if (showGift)
        {
            bannerGift.GetComponent<TweenPosition>().Reset();
            bannerGift.GetComponent<TweenPosition>().enabled = true;
            bannerGift.SetActive(true);
        }
    }
    /// <summary>
    /// 宝箱领取banner
    /// </summary>
    private void UpdatePrizeBanner()
    {
        showPrize = false;
        prizeLable.text = "EARN";
        if (showPrize)
        {
            bannerPrize.GetComponent<TweenPosition>().Reset();
            bannerPrize.GetComponent<TweenPosition>().enabled = true;
            bannerPrize.SetActive(true);
        }
    }
    /// <summary>
    /// banner进来时候的特效
    /// </summary>
    void BannerAnimFinish()
    {
        SoundManager.Instance.PlaySoundByType(GameSoundType.UIBanner);
    }


    private bool CanPlayAds()
    {
        return SDKManager.Instance.CanPlayVideoAd();
    }
    /// <summary>
    /// 播放广告
    /// </summary>
    public void PlayAdsSuccess()
    {
        // A fixed 200 coins; coinTag replaces the ad button until UpdateAdsBanner turns the button
        // back on.
        GameManager.Instance.UpdateCoin(200);
        adsLabel.text = "Earn " + 200;
        adsButton.SetActive(false);
        coinTag.SetActive(true);
        GameManager.Instance.SaveData();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 在结算界面点击重玩按钮
    /// </summary>
    public void BtnGameReplay()
    {
        Hide();
        GameManager.Instance.GameReset();
    }
    public void ButtonGacha()
    {
        Hide();
    }

    public void ButtonGift()
    {

        Hide();
    }

    public void ButtonAds()
    {
        SDKManager.Instance.UmengGameEvent("BtnAds");
        SDKManager.Instance.PlayVideoAd(0);
    }
    public void BtnRate()
    {
        SDKManager.Instance.UmengGameEvent("BtnRate");
        SDKManager.Instance.RateGame();
        rateButton.SetActive(false);
        // Setting appraise to 1 keeps UpdateRateBanner from offering the rate banner again.
        PlayerPrefs.SetInt("appraise", 1);
        PlayerPrefs.Save();
    }

    public void ButtonRank()
    {
        SDKManager.Instance.ShowLeaderboards();
    }
    /// <summary>
    /// 分享
    /// </summary>
    public void ButtonShare()
    {
        string link = "https://play.google.com/store/apps/details?id=com.example.surfervsshark";
        string imgPath = System.IO.Path.Combine(Application.persistentDataPath, "Icon.png");
        // The share text carries the stored best score, not the last run's score.
        SDKManager.Instance.DF_ShareWithPic("Surfer VS Shark! Top is " + GameManager.HighScore, link, imgPath);
    }
}
