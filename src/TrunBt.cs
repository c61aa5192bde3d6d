/*
 * Passes NGUI press and release, with isDown true and then false, to the player's left or right
 * turn. Either event hides the tip object.
 */
using UnityEngine;

public class TrunBt : MonoBehaviour
{
    public bool isLeft;
    public GameObject tipObj;
    void OnPress(bool isDown)
    {
        if (tipObj != null)
        {
            tipObj.SetActive(false);
        }

        if (isLeft)
        {
            GameManager.Instance.mPlayer.TurnLeft(isDown);
        }
        else
        {
            GameManager.Instance.mPlayer.TurnRight(isDown);
        }
    }
}
