/*
 * Drops a coin createDistance straight ahead of the ship every createTime seconds while spawning
 * is on. Every frame it checks each tracked coin's distance to the ship: inside getDistance it
 * adds one coin through GameManager, plays the pickup sound and destroys it; beyond removeDistance
 * it only destroys it. Start and Stop only switch spawning and reset the timer. Nothing runs until
 * GameManager has a player in GameRun.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 金币管理：开始后大约每秒在角色前方放一个金币，角色碰到就加一个金币，落在远处的金币会被销毁。
/// </summary>
public class CoinManager : MonoBehaviour {
    public static CoinManager Instance;

    public GameObject coinPrefab;//金币(带RotateSelf自转)

    public float createTime = 1.0f;//出现间隔(秒)
    public float createDistance = 15.0f;//在角色前方出现的距离
    public float getDistance = 1.5f;//拾取距离
    public float removeDistance = 30.0f;//超过这个距离就销毁

    List<GameObject> coins = new List<GameObject>();
    bool isCreating;
    float createTimer;

    void Awake()
    {
        Instance = this;
    }

    public void StartCreateCoin()
    {
        isCreating = true;
        createTimer = 0;
    }

    public void StopCreateCoin()
    {
        isCreating = false;
    }

    // Update is called once per frame
    void Update()
    {
        ShipController player = GameManager.Instance.mPlayer;
        if (player == null || GameManager.Instance.mGameSate != E_GameState.GameRun)
        {
            return;
        }

        if (isCreating)
        {
            createTimer += Time.deltaTime;
            // Resetting to 0 drops any overshoot, so coins come no faster than one per createTime
            // and only on whole frames.
            if (createTimer >= createTime)
            {
                createTimer = 0;
                Vector3 pos = player.transform.position + player.transform.forward * createDistance;
                coins.Add(Instantiate(coinPrefab, pos, Quaternion.identity));
            }
        }

        // Walking backwards lets RemoveAt drop entries without skipping any; a coin destroyed
        // elsewhere compares equal to null and is just dropped.
        for (int i = coins.Count - 1; i >= 0; i--)
        {
            if (coins[i] == null)
            {
                coins.RemoveAt(i);
                continue;
            }
            float distance = Vector3.Distance(coins[i].transform.position, player.transform.position);
            if (distance < getDistance)
            {
                //拾取金币
                GameManager.Instance.UpdateCoin(1);
                SoundManager.Instance.PlaySoundByType(GameSoundType.GetCoin);
                Destroy(coins[i]);
                coins.RemoveAt(i);
            }
            else if (distance > removeDistance)
            {
                //落在后面太远的金币
                Destroy(coins[i]);
                coins.RemoveAt(i);
            }
        }
    }
}
