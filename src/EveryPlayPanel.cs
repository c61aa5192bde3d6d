using UnityEngine;

public class EveryPlayPanel : MonoBehaviour
{
    void Start() { }

    public void Show()
    {
        gameObject.SetActive(true);
        buttonRecordShare.SetActive(hasRecord);
        // Sprite 36 stands for recording on and 35 for off; isRecord and hasRecord are static and
        // shared by every instance.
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
        record.spriteName = (isRecord) ? "ButtonIcons_36" : "ButtonIcons_35";
        buttonRecordShare.SetActive(hasRecord);
    }

    private void ButtonEPEverplayFeed()
    {

    }

    private void ButtonEPFace()
    {

    }

    private void ButtonEPShare()
    {

    }
}
