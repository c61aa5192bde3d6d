/*
 * Shows the score and life indicators during play and opens the pause panel. UpdatePlayerLifeTag
 * switches on the first life tags and switches off the rest. It replays the scale tween on a tag's
 * parent only when that tag's visibility actually changes.
 */
using UnityEngine;

public class GamePanel : MonoBehaviour
{
    public GameObject[] mPlayerLifeTags;
    public UILabel mScoreLabel;

    void Start() { }
    /// <summary>
    /// 更新分数
    /// </summary>
    /// <param name="score"></param>
    public void UpdateScoreLable(int score)
    {
        mScoreLabel.text = string.Empty + score;
    }
    /// <summary>
    /// 游戏面板的生命改变
    /// </summary>
    /// <param name="life"></param>
    public void UpdatePlayerLifeTag(int life)
    {
        for (int i = 0; i < mPlayerLifeTags.Length; i++)
        {
            // 生命
            if (i < life)
            {
                // Example with three tags: going from life 3 to 2 replays the tween only on the
                // third tag's parent; life 0 or less turns every tag off, and life at least the
                // tag count turns all on.
                if (!mPlayerLifeTags[i].activeSelf)
                {
                    // The TweenScale sits on the tag's parent, so each tag's parent must carry
                    // one.
                    mPlayerLifeTags[i].transform.parent.GetComponent<TweenScale>().Reset();
                    mPlayerLifeTags[i].transform.parent.GetComponent<TweenScale>().enabled = true;
                }
                mPlayerLifeTags[i].SetActive(true);
            }
            else
            {
                if (mPlayerLifeTags[i].activeSelf)
                {
                    mPlayerLifeTags[i].transform.parent.GetComponent<TweenScale>().Reset();
                    mPlayerLifeTags[i].transform.parent.GetComponent<TweenScale>().enabled = true;
                }
                mPlayerLifeTags[i].SetActive(false);
            }
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 暂停功能
    /// </summary>
    public void BtnGamePause()
    {
        GameManager.Instance.pausePanel.Show();
    }
}
