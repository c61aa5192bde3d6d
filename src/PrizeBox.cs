/*
 * A spinning prize box. Each time it is enabled it closes itself, stops its scale tween, resets
 * the scale and shows a random gift mesh and one random gift object. OpenBox marks the box open,
 * which raises the spin from 1 to 12 degrees per frame. OpenBox then resets and enables the scale
 * tween again.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrizeBox : MonoBehaviour
{
    public TweenScale meshScale;
    public ParticleSystem prizeEffect;
    public GameObject meshGift;
    public List<Mesh> giftMeshs;
    public List<GameObject> giftObjMeshs;

    [HideInInspector]
    public bool open;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        open = false;
        meshScale.enabled = false;
        meshScale.gameObject.transform.localScale = Vector3.one;

        // With one mesh or fewer in the list, the current mesh is kept. The int form of
        // Random.Range excludes its upper bound, so three meshes give index 0, 1 or 2.
        if (meshGift != null && giftMeshs.Count > 1)
        {
            meshGift.GetComponent<MeshFilter>().mesh = giftMeshs[Random.Range(0, giftMeshs.Count)];
        }

        for (int i = 0; i < giftObjMeshs.Count; i++)
        {
            giftObjMeshs[i].SetActive(false);
        }

        if (giftObjMeshs.Count > 0)
        {
            giftObjMeshs[Random.Range(0, giftObjMeshs.Count)].SetActive(true);
        }
    }

    public void OpenBox()
    {
        open = true;
        meshScale.gameObject.SetActive(true);
        meshScale.Reset();
        meshScale.enabled = true;
    }

    private void DestoryBox()
    {
        prizeEffect.gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (open)
        {
            transform.Rotate(Vector3.up, 12f);
        }
        else
        {
            transform.Rotate(Vector3.up, 1f);
        }
    }
}
