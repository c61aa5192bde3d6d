/*
 * Controls screen recording through SDKManager's EP_ calls: one button starts or stops recording,
 * and others open the feed, face camera or sharing sheet. The static hasRecord and isRecord flags
 * outlive the panel, so Show restores the record icon and the share button from them. hasRecord
 * turns true after the first stop, and nothing in this class clears it. Hide also brings back the
 * menu panel.
 */
using UnityEngine;

public class EveryPlayPanel : MonoBehaviour
{
    void Start() { }

    public void Show()
    {
        gameObject.SetActive(true);
        buttonRecordShare.SetActive(hasRecord);
        record.spriteName = (isRecord) ? "ButtonIcons_36" : "ButtonIcons_35";
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        GameManager.Instance.menuPanel.Show();
    }

    public GameObject buttonFaceCam;
    public GameObject buttonRecordShare;

    public UISprite record;

    static public bool hasRecord = false;
    static public bool isRecord = false;

    private void ButtonClose()
    {
        Hide();
    }

    private void ButtonEPRecordStartStop()
    {
        if (SDKManager.Instance.EP_IsRecording())
        {
            SDKManager.Instance.EP_StopRecord();
            hasRecord = true;
        }
        else
        {
            SDKManager.Instance.EP_StartRecord();
        }
        // isRecord is re-read from the SDK instead of flipped, so the icon follows the recorder's
        // reported state.
        isRecord = SDKManager.Instance.EP_IsRecording();
        record.spriteName = (isRecord) ? "ButtonIcons_36" : "ButtonIcons_35";
        buttonRecordShare.SetActive(hasRecord);
    }

    private void ButtonEPEverplayFeed()
    {
        SDKManager.Instance.EP_ShowMainPage();
    }

    private void ButtonEPFace()
    {
        SDKManager.Instance.EP_OpenFaceCamera();
    }

    private void ButtonEPShare()
    {
        SDKManager.Instance.EP_ShowSharingModal();
    }
}
