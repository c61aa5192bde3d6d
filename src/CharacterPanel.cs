/*
 * Runs a character-select carousel. It builds a row of character instances under one anchor, lets
 * the player drag the row sideways with momentum, snaps to the nearest character, and buys or
 * picks the centered one. Awake creates the instances and one anchor stop per character in points.
 * OnEnable resets scales and positions and centers the current character. Update turns pointer
 * drags on a z = 0 plane into anchor motion and moves indexSelect toward whichever character the
 * anchor has passed. It then swaps that character out of the row using a placeholder transform,
 * and ChangeUIState and CharacterSel act on indexSelect through GameManager.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// 角色选择面板
/// </summary>
public class CharacterPanel : MonoBehaviour
{
    //角色列表
    public List<Character> playerPrefabs;
    //滑动栏位
    public Transform characterAnchor;
    //鼠标位置
    private Vector3 getMousePos;
    //聚光灯
    public Light characterLight;

    public UILabel characterName;
    /// <summary>
    /// ChangeUIState turns on exactly one of these two: lockAnchor with the price for a locked
    /// character, unLockAnchor otherwise.
    /// </summary>
    public GameObject unLockAnchor;
    public GameObject lockAnchor;
    public GameObject playButton;
    public UILabel priceLabel;
    public GameObject playIcon;
    public UILabel countLabel;
    /// <summary>
    /// Shown for three seconds after a purchase through an Invoke of SetDisableEffect; OnEnable and
    /// OnDisable also turn it off.
    /// </summary>
    public GameObject unLockEffect;
    //人物间隔
    float charGap = 0.8f;
    //玩家列表
    private List<Character> players;
    //点 位置
    private List<Vector3> points;
    //当前选择的角色
    private int indexSelect;
    //先前选择的角色
    private int latestIndexSelect;

    public Camera mUICamera;   
    protected float allCharactersShowLength;
    protected Plane touchPlane;
    /// <summary>
    /// Set when a press starts over an NGUI object; while set, the drag code ignores the pointer,
    /// and it is cleared on the first frame the button is no longer held.
    /// </summary>
    protected bool lockInput;
    protected bool dragging;
    protected Vector3 startPos;
    protected Vector3 offsetPos;
    /// <summary>
    /// targetPos adds up the pointer's travel during a drag; rootPos is the anchor position
    /// actually applied, which chases targetPos on x only.
    /// </summary>
    protected Vector3 targetPos;
    protected Vector3 rootPos;
    /// <summary>
    /// Size of the release glide in world units per frame, capped at 0.1; its direction is kept
    /// separately in moreZero.
    /// </summary>
    protected float speedX;
    protected bool moreZero;
    protected Ray mouseRay;
    protected Vector3 worldPosition;
    protected float hitDist;
    protected float minXTmp;
    /// <summary>
    /// Real transform of the character currently pulled out of the row and centered; meanwhile its
    /// slot in charactersTran holds the placeholder.
    /// </summary>
    protected Transform centerCharacterTran;
    protected Transform centerCharacterTranReplacement;
    /// <summary>
    /// One slot per character in row order; the centered slot holds centerCharacterTranReplacement,
    /// which is how Update detects that the selection changed.
    /// </summary>
    protected Transform[] charactersTran;
    protected Vector3 centerCharacterWorldPosition;

    void Awake()
    {
        players = new List<Character>();
        points = new List<Vector3>();
        charactersTran = new Transform[playerPrefabs.Count];
        // Same y and z as every entry of points, so moving the anchor between stops only changes
        // x.
        characterAnchor.localPosition = new Vector3(0, -0.2f, -0.8f);
        for (int i = 0; i < playerPrefabs.Count; i++)
        {
            Character tmp = Instantiate(playerPrefabs[i]);
            tmp.transform.parent = characterAnchor;
            tmp.transform.localPosition = new Vector3(i * (charGap), 0, 0);
            // The stop mirrors the character's local x: with charGap 0.8, index 2 sits at local x
            // 1.6 and its stop is x -1.6, so an unscaled anchor placed there brings that character
            // to x 0.
            points.Add(new Vector3(-i * charGap, -0.2f, -0.8f));
            players.Add(tmp);
            // If no id matches, indexSelect keeps its default of 0.
            if (GameManager.mCurrentCharId.Equals(tmp.id))
            {
                indexSelect = i;
            }
        }

        // Placeholder that stands in the centered character's slot of charactersTran while the
        // real transform is held in centerCharacterTran.
        GameObject replace = new GameObject("centerCharacterTranReplacement");
        centerCharacterTranReplacement = replace.transform;
        centerCharacterTranReplacement.parent = characterAnchor;
        centerCharacterTran = null;

        // Left end of the anchor's travel: with 5 characters it is 4 * 0.8 = 3.2, so the anchor's
        // x is held between -3.2 and 0.
        allCharactersShowLength = (playerPrefabs.Count - 1) * charGap;
        // Plane z = 0 facing forward; pointer rays are cast onto it to turn screen drags into
        // world x movement.
        touchPlane = new Plane(Vector3.forward, Vector3.zero);
    }

    void OnEnable()
    {
        unLockEffect.SetActive(false);
        characterLight.gameObject.SetActive(true);
        characterAnchor.gameObject.SetActive(true);

        // Every character is rescaled here, 1.2 for the current one and 0.6 for the rest, so a
        // reopened panel starts with exactly one enlarged character.
        for (int i = 0; i < players.Count; i++)
        {
            if (GameManager.mCurrentCharId.Equals(players[i].id))
            {
                indexSelect = i;
                players[i].gameObject.transform.localScale = Vector3.one * 1.2f;
            }
            else
            {
                players[i].gameObject.transform.localScale = Vector3.one * 0.6f;
            }

            // Back to its place in the row, as Awake set it; a character centered at the last
            // showing was pulled forward and held at x = 0.
            players[i].gameObject.transform.localPosition = new Vector3(i * (charGap), 0, 0);
            // charactersTran is rebuilt with real transforms only, so no slot holds the
            // placeholder and the first Update after enabling runs its centering branch for
            // indexSelect, tweening it forward and playing the scroll sound.
            charactersTran[i] = players[i].gameObject.transform;
        }

        // Places the row at the current character's stop at once, with no glide.
        characterAnchor.position = points[indexSelect];
        latestIndexSelect = indexSelect;

        centerCharacterTran = charactersTran[indexSelect];
        centerCharacterTranReplacement.localPosition = points[indexSelect];

        // Lock flags must be refreshed before ChangeUIState, which reads isLock.
        UpdateCharacters();

        ChangeUIState();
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
    /// 更新状态
    /// </summary>
    public void UpdateCharacters()
    {
        for (int i = 0; i < players.Count; i++)
        {
            Character c = players[i];
            // The value's string form is compared with "True", which is how a boolean true prints;
            // any other value, false included, marks the character locked.
            if (GameManager.Instance.characterData[c.id].ToString().Equals("True"))
            {
                c.isLock = false;
            }
            else
            {
                c.isLock = true;
            }
            c.UpdateCharacter();
        }
    }
    /// <summary>
    /// 角色改变，镜头跟着动, 界面隐去
    /// </summary>
    void OnDisable()
    {
        // These checks let OnDisable run when the objects have already been destroyed, as can
        // happen while a scene unloads.
        if (characterLight)
        {
            characterLight.gameObject.SetActive(false);
        }
        if (unLockEffect)
        {
            unLockEffect.SetActive(false);
        }
        if (characterAnchor)
        {
            characterAnchor.gameObject.SetActive(false);
        }
        // Stops a pending unlock-effect timeout from firing after the panel has closed.
        CancelInvoke("SetDisableEffect");
    }

    void Update()
    {
        //射线检测，如果但前为UI阻碍角色视线则不执行控制
        if (Input.GetMouseButtonDown(0))
        {
            // A press that begins over an NGUI object belongs to the UI, so the carousel ignores
            // the whole press until release.
            if (UICamera.hoveredObject != null)
            {
                lockInput = true;
            }
        }
        // On the first frame the button is up, clears lockInput and skips the rest of this frame,
        // including glide and snap.
        if ((!Input.GetMouseButton(0)) || Input.GetMouseButtonUp(0))
        {
            if (lockInput)
            {
                lockInput = false;
                return;
            }
        }
        //触摸位置转向量位置，使角色跟随手指方向动
        if (!lockInput)
        {
            // The press frame also runs the held block below, with zero offset, because
            // GetMouseButton is true on that frame too.
            if (Input.GetMouseButtonDown(0))
            {
                mouseRay = mUICamera.ScreenPointToRay(Input.mousePosition);
                touchPlane.Raycast(mouseRay, out hitDist);
                worldPosition = mouseRay.GetPoint(hitDist);
                startPos = worldPosition;

                targetPos = characterAnchor.position;
                rootPos = characterAnchor.position;

                dragging = true;
            }
            if (Input.GetMouseButton(0))
            {
                mouseRay = mUICamera.ScreenPointToRay(Input.mousePosition);
                touchPlane.Raycast(mouseRay, out hitDist);
                worldPosition = mouseRay.GetPoint(hitDist);
                offsetPos = worldPosition - startPos;

                // Movement is measured frame to frame: startPos moves to the current hit after
                // each step, so targetPos sums the total pointer travel since the press.
                targetPos += offsetPos;

                startPos = worldPosition;

                // The anchor closes half of the remaining x gap each frame; for example, rootPos.x
                // -0.8 and targetPos.x -0.4 give -0.6.
                rootPos.x = Mathf.Lerp(rootPos.x, targetPos.x, 0.5f);
                characterAnchor.position = rootPos;
            }
            if (Input.GetMouseButtonUp(0))
            {
                mouseRay = mUICamera.ScreenPointToRay(Input.mousePosition);
                touchPlane.Raycast(mouseRay, out hitDist);
                worldPosition = mouseRay.GetPoint(hitDist);
                offsetPos = worldPosition - startPos;

                targetPos += offsetPos;

                startPos = worldPosition;

                // Lerp with t = 1 returns targetPos.x, so speedX is the gap the anchor still had
                // to catch up at release.
                speedX = Mathf.Lerp(rootPos.x, targetPos.x, 1.0f) - rootPos.x;
                moreZero = speedX > 0 ? true : false;
                speedX = Mathf.Abs(speedX);
                // Example: a gap of -0.3 gives moreZero false and a capped speed of 0.1; a gap of
                // 0.05 keeps 0.05.
                speedX = speedX < 0.1f ? speedX : 0.1f;

                dragging = false;
            }
        }
        //根据速度衰减
        if (!dragging)
        {
            // This block also runs on frames with no drag at all; with speedX at zero it only
            // enforces the ends of the row.
            rootPos = characterAnchor.position;
            if (speedX > 0)
            {
                // Each glide step is a fixed amount per frame, while the decay of 0.2 per second
                // is time-based, so a capped glide of 0.1 lasts half a second.
                rootPos.x += moreZero ? speedX : -speedX;
                characterAnchor.position = rootPos;
                speedX -= Time.deltaTime * 0.2f;
            }
            //判断边界值，速度降为0
            if (rootPos.x > 0)
            {
                // Past either end the glide is cancelled and the anchor eases halfway back each
                // frame: x 0 is the first character's stop, -allCharactersShowLength is the last
                // one's.
                speedX = 0;
                rootPos.x = Mathf.Lerp(rootPos.x, 0, 0.5f);
                characterAnchor.position = rootPos;
            }
            else if (rootPos.x < -allCharactersShowLength)
            {
                speedX = 0;
                rootPos.x = Mathf.Lerp(rootPos.x, -allCharactersShowLength, 0.5f);
                characterAnchor.position = rootPos;
            }
        }
        if (!dragging)//没拖动的情况
        {
            // Snapping starts once the glide speed is below 0.01, including the small negative
            // values the decay can leave; at 60 fps each frame closes about a sixth of the
            // distance.
            if (Mathf.Abs(speedX) < 0.01f)
            { 
                    characterAnchor.position = Vector3.Lerp(
                        characterAnchor.position,
                        points[indexSelect],
                        10 * Time.deltaTime);
            }
        }
        //当前索引小于0时重新选择索引
        if (indexSelect < 0)
        {
            float min = float.MaxValue;
            for (int j = 0, max = points.Count; j < max; j++)
            {
                minXTmp = Mathf.Abs(points[j].x);
                if (min > minXTmp && min - minXTmp > float.Epsilon)
                {
                    min = minXTmp;
                    indexSelect = j;
                }
            }
        }
        // 锚点位置与选择的角色位置要相差0.6*角色间隔
        else if (indexSelect - 1 >= 0 && characterAnchor.position.x - points[indexSelect].x > 0.6f * charGap)
        {
            // Example with charGap 0.8: the selected index 2 has its stop at -1.6, and an anchor
            // at -1.0 is 0.6 past it, more than 0.48, so the selection becomes 1. Returning moves
            // at most one index per frame and delays the swap below until the index settles.
            indexSelect--;
            return;
        }
        else if (indexSelect + 1 < playerPrefabs.Count &&
            characterAnchor.position.x - points[indexSelect].x < -0.6f * charGap)
        {
            // Mirror case: the anchor is more than 0.48 left of the stop, so the next character is
            // selected.
            indexSelect++;
            return;
        }
        // The slot holds the placeholder only while its character is already centered, so a real
        // transform here means the selection changed or the panel was just enabled.
        if (charactersTran[indexSelect] != centerCharacterTranReplacement)
        {
            if (centerCharacterTran)
            {

                // Puts the previously centered character back in its own slot over the placeholder
                // and tweens it to its row spot: -points[i].x equals i * charGap, e.g. 2.4 for
                // index 3.
                charactersTran[latestIndexSelect] = centerCharacterTran;

                TweenPosition.Begin(centerCharacterTran.gameObject, 0.15f, new Vector3(-points[latestIndexSelect].x, 0, 0

                ));
                TweenScale.Begin(centerCharacterTran.gameObject, 0.15f, Vector3.one * 0.6f);

            }

            // The new character leaves the row: its transform is kept in centerCharacterTran and
            // the placeholder takes its slot, which stops this branch from running again next
            // frame.
            centerCharacterTran = charactersTran[indexSelect];
            centerCharacterTranReplacement.localPosition = points[indexSelect];
            charactersTran[indexSelect] = centerCharacterTranReplacement;
            latestIndexSelect = indexSelect;

            // Pulled to local z -1 and scaled to 1.2 over 0.15 s; index 2 tweens to (1.6, 0, -1).
            TweenPosition.Begin(centerCharacterTran.gameObject, 0.15f, new Vector3(-points[indexSelect].x, 0, -1));

            TweenScale.Begin(centerCharacterTran.gameObject, 0.15f, Vector3.one * 1.2f);
            ChangeUIState();

            SoundManager.Instance.PlaySoundByType(GameSoundType.UIScrollTap);
        }
        else
        {
            // While centered, the character's world x is pinned to 0 every frame, so it stays
            // still as the row slides behind it.
            centerCharacterWorldPosition = centerCharacterTran.transform.position;
            centerCharacterWorldPosition.x = 0;
            centerCharacterTran.transform.position = centerCharacterWorldPosition;
        }



    }

    /// <summary>
    /// 等待输入
    /// </summary>
    /// <returns>The input.</returns>
    IEnumerator WaitInput()
    {
        // Polls once per frame until a press, stores the press position and hands over to
        // SelectDirection; with MoveToPoint this chain moves the selection one character per
        // swipe.
        bool input = false;
        while (!input)
        {
            if (Input.GetMouseButtonDown(0))
            {
                getMousePos = Input.mousePosition;
                input = true;
            }
            yield return 0;
        }

        StartCoroutine(SelectDirection());
    }
    /// <summary>
    /// 选择方向
    /// </summary>
    /// <returns>The direction.</returns>
    IEnumerator SelectDirection()
    {
        bool input = false;
        while (!input)
        {
            // A pointer more than 40 pixels left of the press selects the next character and more
            // than 40 right the previous one, clamped to the list ends; releasing first leaves the
            // selection as it was.
            if (Input.mousePosition.x - getMousePos.x < -40)
            {
                indexSelect++;
                if (indexSelect >= players.Count - 1)
                {
                    indexSelect = players.Count - 1;
                }
                input = true;
            }
            if (Input.mousePosition.x - getMousePos.x > 40)
            {
                indexSelect--;
                if (indexSelect <= 0)
                {
                    indexSelect = 0;
                }
                input = true;
            }

            if (Input.GetMouseButtonUp(0))
            {
                input = true;
            }
            yield return 0;
        }

        StartCoroutine(MoveToPoint());
    }

    /// <summary>
    /// 移到插值位置
    /// </summary>
    /// <returns>The to point.</returns>
    IEnumerator MoveToPoint()
    {
        // Eases the anchor to the chosen stop, shrinking the previous character toward 0.6 and
        // growing the new one toward 1.2, until within 0.01; then it snaps exactly and refreshes
        // the UI.
        while (Vector3.Distance(
            characterAnchor.position,
            points[indexSelect]) > 0.01f)
        {
            characterAnchor.position = Vector3.Lerp(
            characterAnchor.position,
            points[indexSelect],
            10 * Time.deltaTime);
            players[latestIndexSelect].gameObject.transform.localScale = Vector3.Lerp(
                players[latestIndexSelect].gameObject.transform.localScale,
                Vector3.one * 0.6f,
                10 * Time.deltaTime);
            players[indexSelect].gameObject.transform.localScale = Vector3.Lerp(
                players[indexSelect].gameObject.transform.localScale,
                Vector3.one * 1.2f,
                10 * Time.deltaTime);
            yield return 0;
        }
        characterAnchor.position = points[indexSelect];
        latestIndexSelect = indexSelect;
        ChangeUIState();
        SoundManager.Instance.PlaySoundByType(GameSoundType.UIScrollTap);
    }
    /// <summary>
    /// 改变界面
    /// </summary>
    private void ChangeUIState()
    {
        // The prefab's name is used; an instance's name carries Unity's "(Clone)" suffix.
        characterName.text = playerPrefabs[indexSelect].name;
        // Unlocked count over total characters, e.g. 3/8.
        countLabel.text = GameManager.Instance.GetUnlockCharacterNum() + "/" + playerPrefabs.Count;
        unLockAnchor.SetActive(false);
        lockAnchor.SetActive(false);
        if (players[indexSelect].isLock)
        {
            lockAnchor.SetActive(true);
            // The same text that CharacterSel parses as a coin amount.
            priceLabel.text = players[indexSelect].priceFormat;
        }
        else
        {
            unLockAnchor.SetActive(true);
        }
    }

    //购买或选择
    public void CharacterSel()
    {
        if (players[indexSelect].isLock)
        {
            //解锁
            if (!players[indexSelect].priceFormat.Equals(string.Empty))
            {
                // priceFormat must hold a plain integer here; int.Parse throws on any other text.
                int money = int.Parse(players[indexSelect].priceFormat);
                if (GameManager.Coin >= money)
                {
                    GameManager.Coin -= money;
                    // Passes the bare character id; PurchaseOK keeps only its last three
                    // characters, so an id such as 006 comes through unchanged.
                    PurchaseOK(players[indexSelect].id);
                }
                else
                {
                    SoundManager.Instance.PlaySoundByType(GameSoundType.ClickButtonWrong);
                }
            }
        }
        else if (GameManager.mCurrentCharId.Equals(players[indexSelect].id))
        {//点击当前角色 去掉面板
            // Choosing the character already in use just closes the panel back to the menu.
            gameObject.SetActive(false);
            GameManager.Instance.menuPanel.Show();
        }
        else
        {
            // Choosing another unlocked character makes it current and resets the game with it.
            GameManager.mCurrentCharId = players[indexSelect].id;
            GameManager.Instance.GameReset();
        }
        // Runs after every branch, including a purchase refused for lack of coins.
        GameManager.Instance.SaveData();
    }
    /// <summary>
    /// 回复购买的操作
    /// </summary>
    /// <param name="iapId"></param>
    public void RestoreOK(string iapId)
    {
        // The character id is the last three characters of the product id, e.g. an id ending in
        // 006 gives 006; an id shorter than three characters makes Substring throw.
        string id = iapId.Substring(iapId.Length - 3, 3);
        GameManager.Instance.UnLockCharacterById(id);
        // The lists are made in Awake, which has not run while the panel was never opened.
        if (players != null)
        {
            ChangeUIState();
        }
    }
    /// <summary>
    /// 更新角色购买价格
    /// </summary>
    public void setCharactersPrice()
    {
        Hashtable priceTable = null;
        if (priceTable == null || priceTable.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < players.Count; i++)
        {
            Character c = players[i];
            string iapId = "com.meltavik.pixelscar.car" + c.id;
            if (priceTable[iapId] != null)
            {
                c.priceFormat = priceTable[iapId].ToString();
            }
        }
    }
    /// <summary>
    /// 完成购买
    /// </summary>
    /// <param name="iapId"></param>
    public void PurchaseOK(string iapId)
    {
        // Same last-three-character rule as RestoreOK.
        string id = iapId.Substring(iapId.Length - 3, 3);
        GameManager.Instance.UnLockCharacterById(id);

        SoundManager.Instance.PlaySoundByType(GameSoundType.UIGachaResult);
        if (unLockEffect)
        {
            unLockEffect.SetActive(true);
            // SetDisableEffect turns the effect off after three seconds; OnDisable turns it off
            // sooner and cancels this Invoke.
            Invoke("SetDisableEffect", 3f);
        }
        // SpeedUp acts on whichever character is selected at the time, whatever id was unlocked.
        players[indexSelect].SpeedUp();
        // Re-reads lock flags from characterData so the unlocked character shows as unlocked
        // before ChangeUIState.
        UpdateCharacters();
        ChangeUIState();
    }
    private void SetDisableEffect()
    {
        if (unLockEffect)
        {
            unLockEffect.SetActive(false);
        }
    }

    private void ButtonClose()
    {
        gameObject.SetActive(false);
        GameManager.Instance.menuPanel.Show();
    }

    public void BtnAds()
    {
        // Requests a video ad with argument 1; the end screen's ad button passes 0.
        SDKManager.Instance.PlayVideoAd(1);
    }
}
