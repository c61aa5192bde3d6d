/*
 * Runs a prize draw. Opening the box starts its tween and applies the gacha cost, and 0.8 seconds
 * later a splash reveals a random character. That character is unlocked, placed under the box
 * anchor and announced in the tip label. Start builds an id-to-prefab map and a draw pool that
 * leaves out "001". OnEnable and PrizeAgainButton restore the pre-draw layout and destroy any
 * character still shown. PlayButton makes the last drawn character current and saves. Both
 * PlayButton and CloseButton then hand over to the end panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrizePanel : MonoBehaviour
{
    public GameObject prizeLight;
    public GameObject prizeBoxAncthor;
    public GameObject effect;
    public PrizeBox prizeBox;
    public GameObject BtnPre;
    public GameObject BtnBehind;
    public UILabel buttomTip;
    public List<Character> characters;
    public TweenAlpha splash;

    private Character character;
    /// <summary>
    /// Keyed by Character.id. Start fills it with Add, so two prefabs that share an id throw.
    /// </summary>
    private Dictionary<string, Character> characterPrefabs = new Dictionary<string, Character>();
    private List<string> randSeeds;
    /// <summary>
    /// Set by RandPrize and cleared by PlayButton, so each draw is committed as the current
    /// character at most once.
    /// </summary>
    private bool randCharacter = false;

    private string randCharacterId;

    void Start()
    {
        characterPrefabs.Clear();
        randSeeds = new List<string>();

        foreach (Character character in characters)
        {
            characterPrefabs.Add(character.id, character);
            // Character "001" stays in the prefab map but never enters the draw pool.
            if (character.id != "001")           
                randSeeds.Add(character.id);   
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

    void OnEnable()
    {        
        effect.SetActive(false);
        prizeBox.gameObject.SetActive(true);
        prizeLight.SetActive(true);
        prizeBoxAncthor.SetActive(true);
        splash.enabled = false;
        splash.gameObject.SetActive(false);
        BtnPre.SetActive(true);
        BtnBehind.SetActive(false);
        buttomTip.gameObject.SetActive(false);

        // A character left from an earlier draw is destroyed, so a new visit starts with an empty
        // anchor.
        if (character != null)
        {
            Destroy(character.gameObject);
        }
    }

    void OnDisable()
    {
        if (prizeLight)
        {
            prizeLight.SetActive(false);
        }
        if (prizeBoxAncthor)
        {
            prizeBoxAncthor.SetActive(false);
        }
        if (effect)
        {
            effect.SetActive(false);
        }

        if (character != null)
        {
            Destroy(character.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) )
        {
            if (!prizeBox.open)
            {
            }
        }
    }

    /// <summary>
    /// Called through Invoke 0.8 seconds after the box opens. It restarts the splash tween and then
    /// makes the draw.
    /// </summary>
    private void SplashEffect()
    {
        splash.gameObject.SetActive(true);
        splash.enabled = true;
        splash.Reset();

        RandPrize();
    }

    /// <summary>
    /// 随机人物
    /// </summary>
    private void RandPrize()
    {
        effect.SetActive(true);

        if (character != null)
        {
            Destroy(character.gameObject);
        }

        // An empty pool makes this indexing throw. With three ids, Random.Range(0, 3) yields 0, 1
        // or 2.
        randCharacterId = randSeeds[Random.Range(0, randSeeds.Count)];
        character = Instantiate(characterPrefabs[randCharacterId]);
        // Parenting happens before localPosition is set, so the clone sits 0.1 units below the
        // anchor's origin in the anchor's space.
        character.transform.parent = prizeBoxAncthor.transform;
        character.transform.localPosition = new Vector3(0, -0.1f, 0);
        character.SpeedUp();

        string tip= string.Empty;
        // Checked before the unlock below, so a repeat draw reads "Oh! " and only a first draw
        // reads "new! ".
        if (GameManager.Instance.IsUnLockById(randCharacterId))
            tip= "Oh! "+character.name;
        else
            tip = "new! " + character.name;

        GameManager.Instance.UnLockCharacterById(randCharacterId);
        // The flag on this instance is cleared before UpdateCharacter runs on it.
        character.isLock = false;
        character.UpdateCharacter();

        randCharacter = true;
        buttomTip.gameObject.SetActive(true);
        buttomTip.text = tip;
        SoundManager.Instance.PlaySoundByType(GameSoundType.UIGachaResult);

        // Swaps the draw controls for the post-draw controls.
        BtnPre.SetActive(false);
        BtnBehind.SetActive(true);
    }

    /// <summary>
    /// 开启礼物
    /// </summary>
    private void PrizeButton()
    {
        // The open flag blocks a second open, charge and delayed splash while the box is still
        // opening.
        if (!prizeBox.open)
        {
            prizeBox.OpenBox();
            Invoke("SplashEffect", 0.8f);
            // The negative of mGachaGold is passed here, so the coin change happens when the box
            // opens, not when the character appears.
            GameManager.Instance.UpdateCoin(-GameManager.mGachaGold);
        }
    }

    /// <summary>
    /// Restores the same layout as OnEnable and then tries to open again. Reactivating an inactive
    /// box runs its OnEnable, which clears open. If the box is still active, open stays set and the
    /// second block is skipped.
    /// </summary>
    private void PrizeAgainButton()
    {
        effect.SetActive(false);
        prizeBox.gameObject.SetActive(true);
        prizeLight.SetActive(true);
        prizeBoxAncthor.SetActive(true);
        splash.enabled = false;
        splash.gameObject.SetActive(false);
        BtnPre.SetActive(true);
        BtnBehind.SetActive(false);
        buttomTip.gameObject.SetActive(false);

        if (character != null)
        {
            Destroy(character.gameObject);
        }


        if (!prizeBox.open)
        {
            prizeBox.OpenBox();
            Invoke("SplashEffect", 0.8f);
            GameManager.Instance.UpdateCoin(-GameManager.mGachaGold);
        }
    }

    /// <summary>
    /// 结束
    /// </summary>
    private void  PlayButton()
    {
        // Only a draw made since the last commit changes mCurrentCharId and triggers SaveData.
        if (randCharacter)
        {
            GameManager.mCurrentCharId = randCharacterId;
            GameManager.Instance.SaveData();
            randCharacter = false;
        }
        gameObject.SetActive(false);
        GameManager.Instance.endPanel.Show();
    }

    private void ShareButton()
    {
       
    }

    private void CloseButton()
    {
        gameObject.SetActive(false);
        GameManager.Instance.endPanel.Show();
    }

}
