/*
 * Settings screen that toggles two persisted GameManager flags, sound and battery saving, and
 * keeps their button sprites in step. Show syncs the sprites from the current flags. The restore
 * and mail buttons forward to SDKManager, and closing returns to the menu panel.
 */
using UnityEngine;

public class SettingPanel : MonoBehaviour
{
    public UISprite SoundIcon;
    public UISprite Batterybg;

    // Use this for initialization
    void Start()
    {

    }

    public void Show()
    {
        gameObject.SetActive(true);
        SoundIcon.spriteName = GameManager.SoundOff ? "ButtonIcons_05" : "ButtonIcons_04";
        Batterybg.spriteName = GameManager.BatterySave ? "ButtonBlink" : "ButtonBackgrounds_01";
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        GameManager.Instance.menuPanel.Show();
    }

    private void ButtonLanguage()
    {

    }

    private void ButtonSound()
    {
        GameManager.SoundOff = !GameManager.SoundOff;
        // Stored as 1 or 0 under "SoundOff". Save writes PlayerPrefs to disk right away instead of
        // at quit.
        PlayerPrefs.SetInt("SoundOff", GameManager.SoundOff ? 1 : 0);
        PlayerPrefs.Save();

        // Both the main camera's AudioListener and the global AudioListener volume follow the
        // flag.
        if (!GameManager.SoundOff)
        {
            Camera.main.GetComponent<AudioListener>().enabled = true;
            AudioListener.volume = 1f;
        }
        else
        {
            Camera.main.GetComponent<AudioListener>().enabled = false;
            AudioListener.volume = 0f;
        }
        SoundIcon.spriteName = GameManager.SoundOff ? "ButtonIcons_05" : "ButtonIcons_04";
    }

    private void ButtonBattery()
    {
        GameManager.BatterySave = !GameManager.BatterySave;
        // Persisted the same way as sound, as 1 or 0 under "BatterySave".
        PlayerPrefs.SetInt("BatterySave", GameManager.BatterySave ? 1 : 0);
        PlayerPrefs.Save();
        Batterybg.spriteName = GameManager.BatterySave ? "ButtonBlink" : "ButtonBackgrounds_01";
    }

    /// <summary>
    /// Restore Purchases
    /// </summary>
    private void ButtonRestore()
    {
        SDKManager.Instance.ResortProduct();
    }

    private void ButtonMail()
    {
        SDKManager.Instance.sendHelpToEmail();
    }

    private void ButtonClose()
    {
        Hide();
    }
}
