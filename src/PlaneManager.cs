/*
 * Streams ground tiles on a grid of size-by-size cells around the player. Each frame the player's
 * x and z are turned into cell indices. When an index changes, a row of three tiles is spawned on
 * the side the player moved toward: one straight ahead and two on the diagonals. Each tile is
 * mPlanes[0] by a weighted chance, or otherwise a random other prefab. PlaneCtrl, on tiles that
 * carry it, removes them once they are far away, so the pair keeps a moving patch of ground.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlaneManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake; PlaneCtrl reads size through it in its Start.
    /// </summary>
    public static PlaneManager pm;

    public List<GameObject> mPlanes;

    GameObject plane;

    /// <summary>
    /// These start from the inspector values, so the first frame compares the player's cell against
    /// them.
    /// </summary>
    public int lastPx;//上次角色的平面x坐标
    public int lastPz;//上次角色的平面z坐标

    /// <summary>
    /// Used both for the cell math and for tile spacing; PlaneCtrl copies it once, so later changes
    /// do not reach tiles that already exist.
    /// </summary>
    public int size = 30;//一个平面的长宽

    void Awake()
    {
        pm = this;
    }

    // Update is called once per frame
    void Update () 
    {
	    if (GameManager.Instance.mPlayer==null)
        {
            return;
        }
        //取得角色的平面坐标
        int px = Mathf.CeilToInt((GameManager.Instance.mPlayer.transform.position.x - size * 0.5f) / size);
        int pz = Mathf.CeilToInt((GameManager.Instance.mPlayer.transform.position.z - size * 0.5f) / size);
	    //判断角色当前所在平面是否与上一次相同，如果不同时需要创建扩展平面了
        if (px > lastPx)
        {
            //如果角色往右移动超过1个平面，需要把相关的平面创建好
            //以角色影子为原点，往右新增1个平面，往角落新增2个平面，共三个
            //由于之前角落区域已经创建过，销毁过3次，保留下6个平面，新增9个平面才保证角落无缝隙

            //创建右平面
            if (Random.Range(0,10) < 5)
            {
                plane = mPlanes[0];               
            }
            else
            {
                plane = mPlanes[Random.Range(1,mPlanes.Count)];
            }
            // Tiles get no parent and identity rotation; the x and z branches are independent, so
            // a diagonal cell change runs both.
            Instantiate(plane, new Vector3((px + 1) * size, 0, pz * size), Quaternion.identity);

            //创建右上平面
            if (Random.Range(0, 10) < 6)
            {
                plane = mPlanes[0];
            }
            else
            {
                plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }
            Instantiate(plane, new Vector3((px + 1) * size, 0, (pz + 1) * size), Quaternion.identity);

            //创建右下平面

            if (Random.Range(0, 10) < 8)
            {
                plane = mPlanes[0];
            }
            else
            {
                plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }

            Instantiate(plane, new Vector3((px + 1) * size, 0, (pz - 1) * size), Quaternion.identity);
        }
        else if (px < lastPx)
        {
            //如果角色往左移动超过1个平面，需要把相关的平面创建好
            //以角色影子为原点，往左新增1个平面，往角落新增2个平面，共三个
            //由于之前角落区域已经创建过，销毁过3次，保留下6个平面，新增9个平面才保证角落无缝隙

            //创建左平面
            if (Random.Range(0, 10) < 5)
            {
                plane = mPlanes[0];
            }
            else
            {
                 plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }
            Instantiate(plane, new Vector3((px - 1) * size, 0, (pz) * size), Quaternion.identity);

            //创建左上平面
            if (Random.Range(0, 10) < 6)
            {
                plane = mPlanes[0];
            }
            else
            {
                plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }
            Instantiate(plane, new Vector3((px - 1) * size, 0, (pz + 1) * size), Quaternion.identity);

            //创建左下平面
            if (Random.Range(0, 10) < 8)
            {
                plane = mPlanes[0];
            }
            else
            {
                plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }
            Instantiate(plane, new Vector3((px - 1) * size, 0, (pz - 1) * size), Quaternion.identity);
        }

        if (pz > lastPz)
        {
            //如果角色往后移动超过1个平面，需要把相关的平面创建好
            //以角色影子为原点，往后新增1个平面，往角落新增2个平面，共三个
            //由于之前角落区域已经创建过，销毁过3次，保留下6个平面，新增9个平面才保证角落无缝隙

            //创建下平面
            if (Random.Range(0, 10) < 5)
            {
                plane = mPlanes[0];
            }
            else
            {
                 plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }
            Instantiate(plane, new Vector3((px) * size, 0, (pz + 1) * size), Quaternion.identity);

            //创建右下平面
            if (Random.Range(0, 10) < 6)
            {
                plane = mPlanes[0];
            }
            else
            {
                plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }
            Instantiate(plane, new Vector3((px + 1) * size, 0, (pz + 1) * size), Quaternion.identity);

            //创建左下平面
            if (Random.Range(0, 10) < 8)
            {
                plane = mPlanes[0];
            }
            else
            {
                plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }
            Instantiate(plane, new Vector3((px - 1) * size, 0, (pz + 1) * size), Quaternion.identity);
        }
        else if (pz < lastPz)
        {
            //如果角色往前移动超过1个平面，需要把相关的平面创建好
            //以角色影子为原点，往前新增1个平面，往角落新增2个平面，共三个
            //由于之前角落区域已经创建过，销毁过3次，保留下6个平面，新增9个平面才保证角落无缝隙

            // 创建上平面
            if (Random.Range(0, 10) < 5)
            {
                plane = mPlanes[0];
            }
            else
            {
                 plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }
            Instantiate(plane, new Vector3((px) * size, 0, (pz - 1) * size), Quaternion.identity);

            //创建右上平面
            if (Random.Range(0, 10) < 6)
            {
                plane = mPlanes[0];
            }
            else
            {
                plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }
            Instantiate(plane, new Vector3((px + 1) * size, 0, (pz - 1) * size), Quaternion.identity);

            //创建左上平面
            if (Random.Range(0, 10) < 8)
            {
                plane = mPlanes[0];
            }
            else
            {
                 plane = mPlanes[Random.Range(1, mPlanes.Count)];
            }
            Instantiate(plane, new Vector3((px - 1) * size, 0, (pz - 1) * size), Quaternion.identity);
        }

        // Stored after spawning, so tiles are created only on the frame the cell index changes.
        lastPx = px;
        lastPz = pz;

    }
}
