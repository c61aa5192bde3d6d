/*
 * Serves as a scene-wide sound player: each Awake stores itself in Instance. PlaySoundByType maps
 * a GameSoundType to a clip and plays it as a one-shot on this object's AudioSource, so
 * overlapping sounds don't cut each other off. Button, banner and scroll-tap sounds pick a random
 * clip from their arrays.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public static SoundManager Instance;
    public AudioClip uiOpenGiftSound;
    public AudioClip playerDieSound;
    public AudioClip tapStartSound;
    public AudioClip coinGetSound;
    public AudioClip hitShipSound;
    public AudioClip gachaResultSound;
    public AudioClip waterSplashSound;
    public AudioClip clickButtonWrongSound;
    /// <summary>
    /// Each array needs at least one clip: Random.Range(0, Length) excludes Length, so Length 3
    /// yields index 0, 1 or 2, and Length 0 yields index 0, which is out of range.
    /// </summary>
    public AudioClip[] buttonSound;
    public AudioClip[] bannerSound;
    
    public AudioClip[] scrollTapSound;
    public GameObject gameMusic;

    AudioSource audioSource;

    void Awake()
    {
        Instance = this;
        // An AudioSource must be on the same object, or every PlaySoundByType call fails.
        audioSource = GetComponent<AudioSource>();
    }

    /// <summary>
    /// A type with no case below plays nothing.
    /// </summary>
    public void PlaySoundByType(GameSoundType type)
    {
        switch(type)
        {
            case GameSoundType.UIOpenGift:
                audioSource.PlayOneShot(uiOpenGiftSound);
                break;
            case GameSoundType.UIBanner:
                audioSource.PlayOneShot(bannerSound[UnityEngine.Random.Range(0, bannerSound.Length)]);
                break;
            case GameSoundType.ClickButton:
                audioSource.PlayOneShot(buttonSound[UnityEngine.Random.Range(0, buttonSound.Length)]);
                break;
            case GameSoundType.PlayerDie:
                audioSource.PlayOneShot(playerDieSound);
                break;
            case GameSoundType.UIScrollTap:
                audioSource.PlayOneShot(scrollTapSound[UnityEngine.Random.Range(0, scrollTapSound.Length)]);
                break;
            case GameSoundType.TapTapStart:
                audioSource.PlayOneShot(tapStartSound);
                break;
            case GameSoundType.GetCoin:
                audioSource.PlayOneShot(coinGetSound);
                break;
            case GameSoundType.HitShip:
                audioSource.PlayOneShot(hitShipSound);
                break;
            case GameSoundType.UIGachaResult:
                audioSource.PlayOneShot(gachaResultSound);
                break;
            case GameSoundType.WaterSplash:
                audioSource.PlayOneShot(waterSplashSound);
                break;
            case GameSoundType.ClickButtonWrong:
                audioSource.PlayOneShot(clickButtonWrongSound);
                break;
        }
    }
}
