/*
 * Every createTime seconds while spawning is on, raises a shark createDistance from the ship at a
 * random angle within createAngle of its heading, with a splash and a sound. Every frame it turns
 * each tracked shark toward the ship and moves it straight at it. A shark that comes within
 * hitDistance calls HitToDeath on the ship and is destroyed. Start and Stop only switch spawning
 * and reset the timer, and all of it waits until GameManager has a player in GameRun.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 鲨鱼管理：开始后每隔几秒在角色前方浮出一条鲨鱼，鲨鱼直线游向角色，撞到角色就扣一条命。
/// </summary>
public class EnemyManager : MonoBehaviour {
    public static EnemyManager Instance;

    public GameObject enemyPrefab;//鲨鱼
    public GameObject waterUpPrefab;//浮出时的水花

    public float createTime = 7.0f;//出现间隔(秒)
    public float createDistance = 25.0f;//在角色前方出现的距离
    public float createAngle = 45.0f;//与角色朝向的最大夹角
    public float enemySpeed = 3.0f;//游速，比角色慢
    public float hitDistance = 1.5f;//撞击距离

    List<GameObject> enemies = new List<GameObject>();
    bool isCreating;
    float createTimer;

    void Awake()
    {
        Instance = this;
    }

    public void StartCreateEnemy()
    {
        isCreating = true;
        createTimer = 0;
    }

    public void StopCreateEnemy()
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
            if (createTimer >= createTime)
            {
                createTimer = 0;
                CreateEnemy(player.transform);
            }
        }

        //鲨鱼直线游向角色，进入撞击距离就撞船并消失
        for (int i = enemies.Count - 1; i >= 0; i--)
        {
            if (enemies[i] == null)
            {
                enemies.RemoveAt(i);
                continue;
            }
            Transform enemy = enemies[i].transform;
            Vector3 toPlayer = player.transform.position - enemy.position;
            // Height is ignored, so only horizontal distance counts toward a hit and sharks never
            // move up or down.
            toPlayer.y = 0;
            if (toPlayer.magnitude < hitDistance)
            {
                player.HitToDeath();
                Destroy(enemies[i]);
                enemies.RemoveAt(i);
                continue;
            }
            // Atan2(x, z) gives the yaw from +Z: a player straight to the right, (1, 0, 0), gives
            // 90°, and (1, 0, 1) gives 45°.
            enemy.rotation = Quaternion.Euler(0, Mathf.Atan2(toPlayer.x, toPlayer.z) * Mathf.Rad2Deg, 0);
            enemy.position += toPlayer.normalized * enemySpeed * Time.deltaTime;
        }
    }

    void CreateEnemy(Transform player)
    {
        //角色朝向左右45度以内随机一个方向
        Vector3 dir = Quaternion.Euler(0, Random.Range(-createAngle, createAngle), 0) * player.forward;
        Vector3 pos = player.position + dir * createDistance;
        enemies.Add(Instantiate(enemyPrefab, pos, Quaternion.identity));
        // The splash copy is not tracked here.
        Instantiate(waterUpPrefab, pos, Quaternion.identity);
        SoundManager.Instance.PlaySoundByType(GameSoundType.WaterSplash);
    }
}
