/*
 * Central game controller that other scripts reach through Instance. It keeps score, coins and
 * character unlocks, and drives each round from ready through run to game over and a scene reload.
 * Start loads saved values from PlayerPrefs, then InitGame spawns the selected ship and resets the
 * camera. A key press in the ready state calls StartGame, which starts the spawners, the camera
 * run and a once-per-second score tick, and GameOver stops them. Static properties wrap the
 * instance fields so that setting Score or Coin also refreshes the UI. It also tracks a daily gift
 * and an escalating free-spin cooldown from saved timestamps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO; 

public class GameManager : MonoBehaviour 
{
    public static GameManager Instance;

    /// <summary>
    /// Incremented once per GameOver and read by InitGame, GameOver and the banner check; being
    /// static, it keeps its value across the scene reload in GameReset.
    /// </summary>
    public static int GameCount;
    public E_GameState mGameSate;


    //CurrentChar
    public static string mCurrentCharId = "001";

    //Game Gacha Gold
    public static int mGachaGold = 100;

	//Game Status
    public static bool SoundOff;
    public static bool BatterySave;

    [HideInInspector]
    public string newPlayerId = "006";

    [HideInInspector]
    public bool debug = true;

    public ShipController mPlayer;
    public GameObject mBlackFade;
    public MenuPanel menuPanel;
    public GamePanel gamePanel;
    public EndPanel endPanel;
    public PausePanel pausePanel;
    public CharacterPanel characterPanel;
    public PrizePanel prizePanel;
    public GiftPanel giftPanel;
    public SettingPanel settingPanel;
    public EveryDayPanel everyDayPanel;
    public RevivePanel revivePanel;
    public UILabel coinLabel;
    public List<PlayerData> mPlayerPrefabs;

    private int highScore;

    private int score;

    private int coin;

    private float rote = 10;

    private Dictionary<string, ShipController> characterPrefabs = new Dictionary<string, ShipController>();

    [HideInInspector]
    public Hashtable characterData = new Hashtable();

    private string lastFreeSpinDate = "NULLDATE";


    /// <summary>
    /// These static properties go through Instance, so they need Awake to have run first.
    /// </summary>
    public static int HighScore 
    {
        get
        {
            return Instance.highScore;
        }
        set
        {
            Instance.highScore = value;
        }
    }

    public static int Score
    {
        get
        {
            return Instance.score;
        }
        set
        {
            Instance.score = value;
            // Every assignment also pushes the value to the game panel's label, including the
            // reset to zero in StartGame.
            Instance.gamePanel.UpdateScoreLable(value);
        }
    }

    public static int Coin 
    {
        get
        {
            return Instance.coin;
        }
        set
        {
            // Only a real change restarts the scale tween on the label's parent, so assigning the
            // same amount just rewrites the text.
            if (Instance.coin != value)
            {
                Instance.coinLabel.gameObject.transform.parent.GetComponent<TweenScale>().Reset();
                Instance.coinLabel.gameObject.transform.parent.GetComponent<TweenScale>().enabled = true;
            }
            Instance.coin = value;
            Instance.coinLabel.text = Coin + string.Empty;
        }
    }

    void Awake ( ) 
    {
        Instance = this;
        Application.targetFrameRate = 60;
        // With vSync off, the 60 target set above is what limits the frame rate.
        QualitySettings.vSyncCount = 0;

        // SDKManager.Instance adds itself to this object on first access and reads
        // GameManager.Instance, so Instance must be assigned before this call.
        SDKManager.Instance.InitSDK();
        CheckDailyGift(); 
    }

    void Start()
    {
        mBlackFade.GetComponent<BlackFade>().Fade();
        // LoadData must run before InitGame, because InitPlayer looks up the ship prefab in
        // characterPrefabs, which LoadData fills.
        LoadData();
        InitGame(); 
    }

    public void InitGame()
    {
        CameraFollow.Instance.SetCameraInit();
        InitPlayer();
        // The new-character tip is considered when GameCount is 1 or a multiple of 4 (1, 4, 8,
        // 12…; 2, 3 and 5 are skipped), and only while newPlayerId is locked and the daily gift
        // panel is hidden.
        if (GameCount == 1 || GameCount % 4 == 0)
        {
            if (!IsUnLockById(newPlayerId) && !everyDayPanel.gameObject.activeSelf)
            {
                menuPanel.ShowNewCharTip();
            }
        }
    }

    public void InitPlayer()
    {
        if (mPlayer != null)
        {
            // Only one ship exists at a time; mCurrentCharId must be a key from mPlayerPrefabs, or
            // the dictionary lookup throws.
            Destroy(mPlayer.gameObject);
        }
        mPlayer = Instantiate(characterPrefabs[mCurrentCharId]);
        mPlayer.transform.parent = this.transform;
        mPlayer.transform.position = Vector3.zero + new Vector3(-1.8f, 0, -10);
        // The ship's sound stays off in the ready state until StartGame enables it.
        mPlayer.gameObject.GetComponent<AudioSource>().enabled = false;
        Instance.mGameSate = E_GameState.GameReady;
        gamePanel.UpdatePlayerLifeTag(mPlayer.life);
    }

    public void StartGame()
    {
        menuPanel.Hide();
        gamePanel.Show();
        mGameSate = E_GameState.GameRun;
        EnemyManager.Instance.StartCreateEnemy();
        CoinManager.Instance.StartCreateCoin();
        CameraFollow.Instance.SetCameraStart();
        mPlayer.gameObject.GetComponent<AudioSource>().enabled = true;
        Score = 0;
        // Ticks AddScore every second after a one-second delay until GameOver cancels it by the
        // same name.
        InvokeRepeating("AddScore", 1f, 1f);
        SoundManager.Instance.gameMusic.SetActive(true);
        SoundManager.Instance.gameMusic.GetComponent<AudioSource>().Play();
        SoundManager.Instance.PlaySoundByType(GameSoundType.TapTapStart);
    }

    public void UpdateCoin(int v)
    {
        Coin += v;
        // Coins are written to PlayerPrefs on every change.
        PlayerPrefs.SetInt("Coin", Coin);
        PlayerPrefs.Save();
    }

    private void AddScore()
    {
        // While the ship is dead the tick keeps running but adds nothing.
        if (mPlayer.isDeath)
        {
            return;
        }
        Score += 1;
    }

    public void GameOver()
    {
        GameCount++;
        Instance.mGameSate = E_GameState.GameOver;
        EnemyManager.Instance.StopCreateEnemy();
        CoinManager.Instance.StopCreateCoin();
        gamePanel.Hide();
        CancelInvoke("AddScore");

        // An interstitial is requested on every third finished round (counts 3, 6, 9…).
        if (GameCount % 3 == 0)
        {
            SDKManager.Instance.ShowInterstitial();
        }
        endPanel.Show();        
        SoundManager.Instance.gameMusic.SetActive(false);
    }

    public void ReviveOK()
    {
        mPlayer.PayerRevive();
    }

    public void ReviveCancel()
    {
        mPlayer.PlayerOver();
    }

    public void GameRevive()
    {
        revivePanel.Show();
    }

    public void GameReset( )
    {
        Application.LoadLevel(0);

    }

    void GameLogic ( ) 
    {
        switch (mGameSate)
        {
            case E_GameState.GameLoading:
                {
                    break;
                }
            case E_GameState.GameReady:
                {
                    break;
                }
            case E_GameState.GameRun:
                {
                    break;
                }
            case E_GameState.GamePause:
                {
                    break;
                }
            case E_GameState.GameOver:
                {
                    break;
                }
            default:
                break;
        }

    }

    void Update()
    {
        // Input is ignored while the pointer is over a UI object or the character panel is open,
        // so tapping a button does not also start the round.
        if (UICamera.hoveredObject != null || Instance.characterPanel.gameObject.activeSelf)
        {
            return;
        }
        if (Input.anyKeyDown && mGameSate == E_GameState.GameReady)
        {
            StartGame();
        }
    }

    /// <summary>
    /// load game data
    /// </summary>
    public void LoadData()
    {
        // Defaults come from the inspector list first; the saved "Characters" entries then
        // override them and may add ids absent from that list.
        characterData.Clear();
        characterPrefabs.Clear();
        foreach (PlayerData playerData in mPlayerPrefabs)
        {
            characterPrefabs.Add(playerData.id, playerData.prefab);
            characterData.Add(playerData.id, playerData.unlocked);
        }

        string characters = PlayerPrefs.GetString("Characters");
        if (!characters.Equals(string.Empty))
        {
            foreach (string item in characters.Split(';'))
            {
                string[] charData = item.Split(',');
                // Saved values are strings like "True" while defaults are bools; IsUnLockById
                // compares ToString() with "True", which matches both forms.
                characterData[charData[0]] = charData[1];
            }
        }

        // Falls back to "001" when nothing has been saved yet.
        mCurrentCharId = PlayerPrefs.GetString("CurrentCharId", "001");

        Coin = PlayerPrefs.GetInt("Coin", 0);
        HighScore = PlayerPrefs.GetInt("HighScore", 0);
        // Any positive stored integer counts as on.
        SoundOff = PlayerPrefs.GetInt("SoundOff", 0) > 0 ? true : false;
        BatterySave = PlayerPrefs.GetInt("BatterySave", 0) > 0 ? true : false;
        if (!SoundOff)
        {
            Camera.main.GetComponent<AudioListener>().enabled = true;
            AudioListener.volume = 1;
        }
        else
        {
            Camera.main.GetComponent<AudioListener>().enabled = false;
            AudioListener.volume = 0;
        }

        // Writes straight back, so the merged character table and current id are persisted in the
        // string format after every load.
        SaveData();
    }

    public void SaveData()
    {
        PlayerPrefs.SetString("CurrentCharId", mCurrentCharId);
        PlayerPrefs.SetInt("Coin", Coin);
        string characters = string.Empty;
        foreach (DictionaryEntry data in characterData)
        {
            // Builds "id,value;" pairs, e.g. "001,True;002,False;", and then drops the trailing
            // semicolon; Hashtable order is not fixed, so the pair order may vary between saves.
            characters += data.Key.ToString() + "," + data.Value.ToString() + ";";
        }
        characters = characters.Substring(0, characters.Length - 1);
        PlayerPrefs.SetString("Characters", characters);
        PlayerPrefs.Save();
    }

    public void UnLockCharacterById(string id)
    {
        if (characterData != null)
        {
            // Stored as the string "True", the same form LoadData reads back.
            characterData[id] = "True";
        }
        SaveData();
    }

    public bool IsUnLockById(string id)
    {
        if (characterData != null)
        {
            // A Hashtable returns null for a missing key, so an unknown id logs a message and
            // reports locked instead of throwing.
            if (characterData[id] == null)
            {
                Debug.Log("==========null==========" + id);
            }

            if (characterData[id] != null && characterData[id].ToString().Equals("True"))
            {
                return true;
            }

        }
        return false;
    }

    public int GetUnlockCharacterNum()
    {
        int num=0;
        foreach (DictionaryEntry data in characterData)
        {
            // Counts every entry that prints as "True", whether it is a default bool or a saved
            // string.
            if (data.Value.ToString().Equals("True"))
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// On first run this stores yesterday's date, so the gift panel appears on the first launch.
    /// The date is saved with ToShortDateString and read back with DateTime.Parse under the current
    /// culture. The panel shows when now is later than the stored date and falls on a different
    /// calendar day.
    /// </summary>
    public void CheckDailyGift()
    {
        DateTime lastGiftDay;
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("GetDailyGiftDay")))
        {
            string getDate = PlayerPrefs.GetString("GetDailyGiftDay");
            lastGiftDay = DateTime.Parse(getDate);
        }
        else
        {
            lastGiftDay = System.DateTime.Now.Date.AddDays(-1);
            PlayerPrefs.SetString("GetDailyGiftDay", lastGiftDay.ToShortDateString());
            PlayerPrefs.Save();
        }
        if (DateTime.Compare(System.DateTime.Now, lastGiftDay) > 0)
        {
            if (System.DateTime.Now.Date != lastGiftDay.Date)
            {
                //弹出每日奖励
                everyDayPanel.Show();
            }
        }
    }

    public void CaptureScreen(UITexture photo)
    {
        CaptureCam.Instance.Capture();
        // Both branches take the same path; the photo, when given, is passed on so the written
        // capture can be shown in it.
        if (photo != null)
        {
             StartCoroutine(WriteCapture(photo));
        }
        else
        {
             StartCoroutine(WriteCapture());
        }
    }

    IEnumerator WriteCapture(UITexture photo=null)
    {
        // Waits 1.6 seconds after the capture is requested before writing Share.png.
        yield return new WaitForSeconds(1.6f);
        CaptureCam.Instance.WriteCapture("Share.png", photo);
    }


    public void SharePhoto( )
    {
         string imagePath = Path.Combine(Application.persistentDataPath, "Share.png");;
    }

    /// <summary>
    /// Gets the time to next spin.
    /// </summary>
    /// <returns>The time to next spin.</returns>
    public TimeSpan GetTimeToNextSpin()
    {
        // The spin count is saved as a string; lastFreeSpinDate is cached, and "NULLDATE" marks
        // that it has not been read from PlayerPrefs yet.
        string totalSpinNum = PlayerPrefs.GetString("TotalSpinsCount", "0");
        if (lastFreeSpinDate == "NULLDATE")
            lastFreeSpinDate = PlayerPrefs.GetString("LastFreeSpinDate", string.Empty);
        // With no saved date, a count of 0 or 1 makes the spin available at once; otherwise the
        // time is stamped as now and a 359-minute wait is returned.
        if (lastFreeSpinDate == string.Empty)
        {
            int totalSpins = int.Parse(totalSpinNum);
            if (totalSpins <= 1) 
            {
                return TimeSpan.FromMinutes(0);
            }
            else 
            {
                SetLastFreeSpinDateAsNow();
                return TimeSpan.FromMinutes(359);
            }
        }
        DateTime lastDate;
        try
        {
            // The saved date is a UTC file-time number; text that is not a number resets the stamp
            // to now and returns 359 minutes.
            lastDate = DateTime.FromFileTimeUtc(Convert.ToInt64(lastFreeSpinDate));
        }
        catch (FormatException)
        {
            // Fix for upgrade from v1.00
            SetLastFreeSpinDateAsNow();
            return TimeSpan.FromMinutes(359);
        }
        DateTime nowDate = getNowTime();
        TimeSpan timeSinceLastFreeSpin = ClampTimeSpan(nowDate.Subtract(lastDate));
        int totalSpinsCount = int.Parse(totalSpinNum);
        // Cooldown by spin count: up to 1 gives 3 minutes, then 6, 30, 60 and 180, and 360 from
        // six on. For example, a count of 2 with 4 minutes elapsed returns 2 minutes; a zero or
        // negative result means a spin is due.
        if (totalSpinsCount <= 1) 
        {
            return TimeSpan.FromMinutes(3) - timeSinceLastFreeSpin;
        }
        else if (totalSpinsCount == 2) 
        {
            return TimeSpan.FromMinutes(6) - timeSinceLastFreeSpin;
        }
        else if (totalSpinsCount == 3) 
        {
            return TimeSpan.FromMinutes(30) - timeSinceLastFreeSpin;
        } 
        else if (totalSpinsCount == 4) 
        {
            return TimeSpan.FromMinutes(60) - timeSinceLastFreeSpin;
        }
        else if (totalSpinsCount == 5) 
        {
            return TimeSpan.FromMinutes(180) - timeSinceLastFreeSpin;
        }
        else
        {
            return TimeSpan.FromMinutes(360) - timeSinceLastFreeSpin;
        }
    }

    private TimeSpan ClampTimeSpan(TimeSpan t) 
    {
        // Having a negative TimeSpan is possible when the player changes the local clock.
        // Ideally, we shouldn't forbid it. But for simplicity, we make it so.
        if (t.TotalSeconds >= -1)
            return t;
        DateTime nowDate = getNowTime();
        string dateStr = nowDate.ToFileTimeUtc().ToString();
        PlayerPrefs.SetString("LastFreeSpinDate", dateStr);
        PlayerPrefs.Save();
        lastFreeSpinDate = dateStr;
        return TimeSpan.FromMinutes(0);
    }

    public void SetLastFreeSpinDateAsNow()
    {
        // Each stamp also counts one more spin, which moves the next cooldown up the table in
        // GetTimeToNextSpin.
        int totalSpinNum = int.Parse(PlayerPrefs.GetString("TotalSpinsCount", "0"));
        totalSpinNum++;
        PlayerPrefs.SetString("TotalSpinsCount", totalSpinNum + string.Empty);
        DateTime nowDate = getNowTime();
        string dateStr = nowDate.ToFileTimeUtc().ToString();
        PlayerPrefs.SetString("LastFreeSpinDate", dateStr);
        PlayerPrefs.Save();
        // Updating the cache means the next GetTimeToNextSpin uses this stamp without rereading
        // PlayerPrefs.
        lastFreeSpinDate = dateStr;
    }

    public DateTime getNowTime()
    {
        try
        {
            // Uses UnbiasedTime converted to UTC when it is available; any exception falls back to
            // the system UTC clock.
            DateTime nowTime = UnbiasedTime.Instance.Now();
            DateTime utcTime = nowTime.ToUniversalTime();
            return utcTime;
        }
        catch
        {

        }
        return DateTime.UtcNow;
    }

    #region Sdk pay method
    public void PurchaseVIP()
    {
        SDKManager.Instance.Purchase("com.meltavik.surfervsshark.ghskyvip",true);
    }

    public void PurchaseVIPOK(string iapId)
    {
        // Only the last three characters of the product id are checked; an id ending in "vip" sets
        // the saved flag that SDKManager reads before showing ads.
        string vip = iapId.Substring(iapId.Length - 3);
        if (vip.Equals("vip"))
        {
            PlayerPrefs.SetInt("meltavik_vip", 1);
            PlayerPrefs.Save();
        }
    }

    public void PlayAdsSuccess()
    {
        // Rewards 200 coins; UpdateCoin already saves the coins, and SaveData also rewrites the
        // character table.
        Instance.UpdateCoin(200);
        Instance.SaveData();

    }
    #endregion

    /// <summary>
    /// Filled in the inspector: id keys both dictionaries in LoadData, unlocked is the default
    /// before saved data, and prefab is what InitPlayer spawns.
    /// </summary>
    [System.Serializable]
    public class PlayerData
    {
        public string id = "001";
        public bool unlocked;
        public string price = string.Empty;
        public ShipController prefab;
    }
}
