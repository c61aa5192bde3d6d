/*
 * Pauses play by setting Time.timeScale to 0, showing the pause controls and requesting an
 * interstitial. On resume it hides the controls and counts 3, 2, 1 in the label. It then restores
 * a time scale of 1 and hides the panel. The ads button asks SDKManager for video ad 1.
 */
using UnityEngine;
using System.Collections;

public class PausePanel : MonoBehaviour
{
    public UIButton unPauseButton;
    public UIButton adsButton;
    public UILabel unPauseLable;
    public UILabel pauseLable;

    // Use this for initialization
    void Start()
    {

    }

    public void Show()
    {
        Time.timeScale = 0;
        unPauseButton.gameObject.SetActive(true);
        adsButton.gameObject.SetActive(true);
        unPauseLable.gameObject.SetActive(false);
        gameObject.SetActive(true);
        pauseLable.gameObject.SetActive(true);

        SDKManager.Instance.ShowInterstitial();
    }

    private void BtnUnPause()
    {
        Debug.Log("unPause");
        // The coroutine is started by name, so this string must match the coroutine method's name
        // exactly.
        StartCoroutine("unPause");
    }

	public void BtnAds()
	{
        SDKManager.Instance.PlayVideoAd(1);
	}

    /// <summary>
    /// Timing uses realtimeSinceStartup because scaled time does not advance while timeScale is 0,
    /// so each of the three digits stays up for about one real second.
    /// </summary>
    IEnumerator unPause()
    {
        unPauseButton.gameObject.SetActive(false);
        adsButton.gameObject.SetActive(false);
        unPauseLable.gameObject.SetActive(true);
        pauseLable.gameObject.SetActive(false);

        unPauseLable.text = "3";
        float pauseEndTime = Time.realtimeSinceStartup + 1.0f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return null; // pause for 1 second.
        }
        unPauseLable.text = "2";
        pauseEndTime = Time.realtimeSinceStartup + 1.0f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return null; // pause for 1 second.
        }
        unPauseLable.text = "1";
        pauseEndTime = Time.realtimeSinceStartup + 1.0f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return null; // pause for 1 second.
        }

        Time.timeScale = 1;
        gameObject.SetActive(false);
    }
}
