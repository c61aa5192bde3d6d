/*
 * Offers a timed revive. Show starts a countdown on the slider. ReviveOK or ReviceCancel hides the
 * panel and reports the choice to GameManager, and if time runs out the countdown reports a cancel
 * itself.
 */
using UnityEngine;
using System.Collections;

public class RevivePanel : MonoBehaviour
{
    public UISlider reviveSlider;

    // Use this for initialization
    void Start()
    {
    }

    public void Show()
    {
        gameObject.SetActive(true);
        StartCoroutine(ShowProgress());
    }

    void OnDisable()
    {
        StopCoroutine(ShowProgress());
    }

    private void BtnRevive()
    {
        SDKManager.Instance.PlayVideoAd(2);
    }

    public void ReviveOK()
    {
        gameObject.SetActive(false);
        GameManager.Instance.ReviveOK();
    }

    public void ReviceCancel()
    {
        gameObject.SetActive(false);
        GameManager.Instance.ReviveCancel();
    }

    private IEnumerator ShowProgress()
    {
        reviveSlider.sliderValue = 1;
        while (reviveSlider.sliderValue > 0)
        {
            reviveSlider.sliderValue -= 0.02f;
			// Steps of 0.02 every 0.1 scaled seconds empty the slider in about 50 steps, roughly
			// five seconds of game time.
			yield return new WaitForSeconds(0.1f);
        }
        gameObject.SetActive(false);
        GameManager.Instance.ReviveCancel();
    }
}
