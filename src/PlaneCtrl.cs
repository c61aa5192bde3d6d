/*
 * Destroys its tile once the player is more than 1.5 tile sizes away on x or z; for a size of 30
 * that is 45 units, which keeps the player's cell and its neighbours.
 */
using UnityEngine;


public class PlaneCtrl : MonoBehaviour
{
    private float size;

    // Use this for initialization
    void Start()
    {
        size = PlaneManager.pm.size;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.mPlayer == null)
        {
            return;
        }

        if (Mathf.Abs(transform.position.x - GameManager.Instance.mPlayer.transform.position.x) > size * 1.5f || Mathf.Abs(transform.position.z - GameManager.Instance.mPlayer.transform.position.z) > size * 1.5f)
        {
            Destroy(this.gameObject);
        }
    }
}
