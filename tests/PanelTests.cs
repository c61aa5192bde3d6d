/*
 * Drives the game through its GameTest base. Launch starts the game and returns what it prints.
 * Play runs scripted clicks, drags, taps, waits and "show", and returns the printed log. Shown
 * picks one label's text out of that log. Each test then checks coins, unlocks, PlayerPrefs keys
 * and SDK messages. Values live in PlayerPrefs, so a second Launch in one test stands for a
 * restart that must find what was saved, and several tests rely on that.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The panels and the calls with no button: jobs 1, 2, 10 to 14, 16 and 17.</summary>
public class PanelTests : GameTest
{
    /// <summary>Sets the saved day of the last daily gift one day back, as the next day finds it.</summary>
    static void NextDay()
    {
        // The local date in the current culture's short form. One day back from today makes the
        // next Launch offer the gift again, which the daily gift test needs at the end of each
        // pass.
        PlayerPrefs.SetString("GetDailyGiftDay", DateTime.Now.Date.AddDays(-1).ToShortDateString());
        // Written to the file, so the backdated day holds across the next Launch.
        PlayerPrefs.Save();
    }

    [Fact]
    public void SavedDataComesBackAtTheNextLaunch()
    {
        Launch();
        // The gift pays 500 (see the daily gift test), enough for the character that the drag of
        // -150 centers, and the wait lets the row settle.
        Play("click EveryDayPanel.ButtonGetDailyGift", "click MenuPanel.BtnCharacter", "drag -150", "wait 1");
        // The first click buys the centered 002 for 300. The second click, now that it is owned,
        // makes it the player's ship.
        Play("click CharacterPanel.CharacterSel", "click CharacterPanel.CharacterSel");
        Assert.Equal("Ship002(Clone)", Game.mPlayer.name);
        // Closes the new-character tip, mutes, and taps into a run that Die ends, so coins and
        // high score both have something to keep.
        Play("click MenuPanel.CloseNewCharTip", "click MenuPanel.BtnMute", "tap", "wait 3");
        Die();
        int coins = GameManager.Coin;
        int best = GameManager.HighScore;

        // The second Launch stands for a restart. Everything checked below must come from what was
        // saved, and the gift, already claimed today, is not offered again.
        string printed = Launch() + Play("show");
        Assert.DoesNotContain("panel EveryDayPanel", printed);
        Assert.Equal(coins.ToString(), Shown(printed, "coinLabel"));
        Assert.Equal(best, GameManager.HighScore);
        // jy is the sound icon's name while muted, and sy while sound is on (see the mute test).
        Assert.Equal("jy", Shown(printed, "SoundIcon"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("002", GameManager.mCurrentCharId);
        Assert.Equal("Ship002(Clone)", Game.mPlayer.name);
        Assert.True(Game.IsUnLockById("002"));
        // Two characters: the one owned from the start and the bought 002.
        Assert.Equal(2, Game.GetUnlockCharacterNum());
    }

    [Fact]
    public void TheNewCharacterTipComesOnTheFirstAndEveryFourthGameWhile006IsLocked()
    {
        // No tip at the very first launch, while the daily gift is pending. After the claim, the
        // next Launch shows it.
        Assert.DoesNotContain("newCharTipLabel", Launch() + Play("show"));
        Play("click EveryDayPanel.ButtonGetDailyGift");
        Assert.Contains("newCharTipLabel", Launch() + Play("show"));
        // The tip is closed before each run and is expected back only after the first and fourth
        // replays, not the second and third.
        for (int game = 1; game <= 4; game++)
        {
            Play("click MenuPanel.CloseNewCharTip", "tap");
            Die();
            Play("click EndPanel.BtnGameReplay");
            Assert.Equal(game == 1 || game == 4, Game.menuPanel.newCharTip.activeSelf);
        }
        Game.UnLockCharacterById("006");
        Launch();
        Assert.False(Game.menuPanel.newCharTip.activeSelf);
    }

    [Fact]
    public void TheDailyGiftPaysByClaimCountOnceADay()
    {
        Launch();
        // Closing instead of claiming pays nothing and uses up no day: the first Launch in the
        // loop below still offers 500.
        Play("click EveryDayPanel.ButtonClose");
        Assert.False(Game.everyDayPanel.gameObject.activeSelf);
        Assert.Equal(0, GameManager.Coin);

        int coins = 0;
        // Eight claims on eight days. After the seventh, which pays 1000, the pay starts over at
        // 500.
        foreach (int pay in new[] { 500, 500, 600, 600, 600, 800, 1000, 500 })
        {
            // The coming pay shows on the gift label before it is claimed.
            Assert.Equal("GO AND GET +" + pay, Shown(Launch() + Play("show"), "getGiftLabelInfo"));
            Assert.Contains("sound: uiOpenGiftSound", Play("click EveryDayPanel.ButtonGetDailyGift"));
            coins += pay;
            Assert.Equal(coins, GameManager.Coin);
            Assert.False(Game.everyDayPanel.gameObject.activeSelf);
            // A second Launch on the same day does not show the panel. Only NextDay's backdating
            // opens the next claim.
            Assert.DoesNotContain("panel EveryDayPanel", Launch() + Play("show"));
            NextDay();
        }
    }

    [Fact]
    public void TheGiftBoxPaysAHundredFirstThenTwentyToFortyFour()
    {
        // StartRun then Die reaches the end panel. No spin has been used yet, so the free spin is
        // ready at once.
        StartRun();
        Die();
        Assert.Equal(TimeSpan.Zero, Game.GetTimeToNextSpin());
        int coins = GameManager.Coin;
        string printed = Play("click EndPanel.ButtonGift", "show");
        Assert.Contains("panel GiftPanel", printed);
        Assert.DoesNotContain("panel EndPanel", printed);

        // At 0.7 seconds the box has not paid. It has paid by 0.9, so the payout lands between the
        // two.
        Play("click GiftPanel.PrizeButton", "wait 0.7");
        Assert.Equal(coins, GameManager.Coin);
        printed = Play("wait 0.2", "show");
        Assert.Equal(coins + 100, GameManager.Coin);
        Assert.Equal("100@", Shown(printed, "giftLabel"));
        // The first spin sets a three-minute wait. The tenth of a minute below covers the time the
        // test itself takes.
        Assert.InRange(Game.GetTimeToNextSpin().TotalMinutes, 2.9, 3);
        Play("click GiftPanel.PlayButton");
        Assert.True(Game.endPanel.gameObject.activeSelf);
        Assert.False(Game.giftPanel.gameObject.activeSelf);

        coins = GameManager.Coin;
        Play("click EndPanel.ButtonGift", "click GiftPanel.PrizeButton", "wait 1");
        // Only the range of the second spin's pay is fixed. The wait after it grows to six
        // minutes, the second step in the free spin test.
        Assert.InRange(GameManager.Coin - coins, 20, 44);
        Assert.InRange(Game.GetTimeToNextSpin().TotalMinutes, 5.9, 6);
        Play("click GiftPanel.CloseButton");
        Assert.True(Game.endPanel.gameObject.activeSelf);
    }

    [Fact]
    public void ThePrizeBoxTakesAHundredAndUnlocksACharacter()
    {
        StartRun();
        Die();
        int coins = GameManager.Coin;
        // Opening the prize box and drawing costs 100 coins, taken on the click.
        Assert.Contains("panel PrizePanel", Play("click EndPanel.ButtonGacha", "show"));
        Play("click PrizePanel.PrizeButton");
        Assert.Equal(coins - 100, GameManager.Coin);
        // A second later the tip names the draw: "new! " for a character not owned yet, "Oh! " for
        // one drawn before.
        string tip = Shown(Play("wait 1", "show"), "buttomTip");
        Assert.StartsWith("new! ", tip);
        // The tip's name finds the drawn character. 001, owned from the start, never comes as new.
        Character drawn = Game.prizePanel.characters.Single(c => "new! " + c.name == tip);
        Assert.NotEqual("001", drawn.id);
        Assert.True(Game.IsUnLockById(drawn.id));

        // Nine characters can be drawn, so a tenth draw at the latest brings one back.
        int draws = 1;
        while (!tip.StartsWith("Oh! "))
        {
            // draws counts the draws made, the first included. The assert lets it reach 10 and
            // fails on an eleventh try.
            Assert.True(draws++ < 10);
            tip = Shown(Play("click PrizePanel.PrizeAgainButton", "wait 1", "show"), "buttomTip");
        }
        // Every draw, new or repeat, cost 100. For example, a repeat on the fourth draw leaves
        // coins - 400.
        Assert.Equal(coins - 100 * draws, GameManager.Coin);
        drawn = Game.prizePanel.characters.Single(c => "Oh! " + c.name == tip);

        // Playing from the prize panel makes the repeated character current, saves it under
        // CurrentCharId and returns to the end panel. The replay then spawns its ship.
        Play("click PrizePanel.PlayButton");
        Assert.Equal(drawn.id, GameManager.mCurrentCharId);
        Assert.Equal(drawn.id, PlayerPrefs.GetString("CurrentCharId"));
        Assert.False(Game.prizePanel.gameObject.activeSelf);
        Assert.True(Game.endPanel.gameObject.activeSelf);
        Play("click EndPanel.ButtonGacha", "click PrizePanel.CloseButton");
        Assert.True(Game.endPanel.gameObject.activeSelf);
        Play("click EndPanel.BtnGameReplay");
        Assert.Equal("Ship" + drawn.id + "(Clone)", Game.mPlayer.name);
    }

    [Fact]
    public void CharactersAreBrowsedBoughtAndChosen()
    {
        Launch();
        // countLabel counts owned characters out of ten, so the buy below moves it from 1/10 to
        // 2/10.
        string printed = Play("click EveryDayPanel.ButtonGetDailyGift", "click MenuPanel.BtnCharacter", "show");
        Assert.Equal("Surfer", Shown(printed, "characterName"));
        Assert.Equal("1/10", Shown(printed, "countLabel"));

        // A drag of -150 moves one place along the row. The wait lets it settle on Pirate, priced
        // 300.
        printed = Play("drag -150", "wait 1", "show");
        Assert.Contains("sound: scrollTapSound", printed);
        Assert.Equal("Pirate", Shown(printed, "characterName"));
        Assert.Equal("300", Shown(printed, "priceLabel"));
        Transform[] shown = Game.characterPanel.characterAnchor.GetComponentsInChildren<Transform>();
        // The centered character is drawn at 1.2, its neighbour at 0.6, compared to two places.
        Assert.Equal(1.2f, shown.Single(t => t.name == "Pirate(Clone)").localScale.x, 2);
        Assert.Equal(0.6f, shown.Single(t => t.name == "Surfer(Clone)").localScale.x, 2);

        printed = Play("click CharacterPanel.CharacterSel", "show");
        Assert.Contains("sound: gachaResultSound", printed);
        // The gift's 500 minus Pirate's 300 leaves 200.
        Assert.Equal(200, GameManager.Coin);
        Assert.Equal("2/10", Shown(printed, "countLabel"));
        Assert.True(Game.characterPanel.unLockEffect.activeSelf);

        // With only 200 left, the click on Viking plays the wrong sound and leaves 003 locked.
        printed = Play("drag -150", "wait 1", "click CharacterPanel.CharacterSel", "show");
        Assert.Equal("Viking", Shown(printed, "characterName"));
        Assert.Contains("sound: clickButtonWrongSound", printed);
        Assert.Equal(200, GameManager.Coin);
        Assert.False(Game.IsUnLockById("003"));

        // Dragging back to the owned Pirate and clicking makes 002 current and swaps the ship.
        Play("drag 150", "wait 1", "click CharacterPanel.CharacterSel");
        Assert.Equal("002", GameManager.mCurrentCharId);
        Assert.Equal("Ship002(Clone)", Game.mPlayer.name);

        // The ads button adds 200 to the 200 left.
        Play("click MenuPanel.CloseNewCharTip", "click MenuPanel.BtnCharacter", "click CharacterPanel.BtnAds");
        Assert.Equal(400, GameManager.Coin);
        // Clicking the character already chosen closes the panel back to the menu.
        printed = Play("click CharacterPanel.CharacterSel", "show");
        Assert.Contains("panel MenuPanel", printed);
        Assert.DoesNotContain("panel CharacterPanel", printed);
        // Leaves the row centered on Viking before closing, so the reopening below shows whether
        // that was undone.
        Play("click MenuPanel.BtnCharacter", "drag -150", "wait 1", "click CharacterPanel.ButtonClose");
        Assert.True(Game.menuPanel.gameObject.activeSelf);
        // Shown again, the character centered before is back in its place in the row.
        Play("click MenuPanel.BtnCharacter", "wait 1");
        Transform viking = Game.characterPanel.characterAnchor.GetComponentsInChildren<Transform>().Single(t => t.name == "Viking(Clone)");
        // Viking is back at its row place of 1.6 with the uncentered scale of 0.6, not the 1.2 it
        // had while centered.
        Assert.Equal(new Vector3(1.6f, 0, 0), viking.localPosition);
        Assert.Equal(0.6f, viking.localScale.x, 2);
    }

    [Fact]
    public void TheMenuMutesShowsTheLeaderboardAndClosesTheTip()
    {
        Launch();
        Play("click EveryDayPanel.ButtonGetDailyGift");
        // Muting turns off the camera's AudioListener, sets the global volume to 0 and saves
        // SoundOff as 1. The second click undoes all three.
        string printed = Play("click MenuPanel.BtnMute", "show");
        Assert.Equal("jy", Shown(printed, "SoundIcon"));
        Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOff"));
        Assert.Equal("sy", Shown(Play("click MenuPanel.BtnMute", "show"), "SoundIcon"));
        Assert.True(Camera.main.GetComponent<AudioListener>().enabled);
        Assert.Equal(1, AudioListener.volume);
        Assert.Contains("sdk: leaderboard shown", Play("click MenuPanel.BtnAds"));

        Launch();
        Assert.True(Game.menuPanel.newCharTip.activeSelf);
        // With the tip showing after the relaunch, the same button brings no leaderboard until the
        // tip is closed.
        Assert.DoesNotContain("leaderboard", Play("click MenuPanel.BtnAds"));
        Play("click MenuPanel.CloseNewCharTip");
        Assert.False(Game.menuPanel.newCharTip.activeSelf);
    }

    [Fact]
    public void TheStoreAnswersUnpaidAndOnlyAPaidStoreUnlocksAndStopsTheAds()
    {
        Launch();
        Play("click EveryDayPanel.ButtonGetDailyGift");
        Launch();
        // The store does not pay, so both purchases are reported as not paid and change nothing:
        // one character, the gift's 500, and a vip key of 0.
        string printed = Play("click MenuPanel.BtnPurchaseNewChar", "click MenuPanel.CloseNewCharTip", "click MenuPanel.BtnNoAds");
        Assert.Contains("sdk: purchase com.meltavik.surfervsshark.shipcombo01: not paid", printed);
        Assert.Contains("sdk: purchase com.meltavik.surfervsshark.ghskyvip: not paid", printed);
        Assert.Equal(1, Game.GetUnlockCharacterNum());
        Assert.Equal(500, GameManager.Coin);
        Assert.Equal(0, PlayerPrefs.GetInt("meltavik_vip"));
        // As after three games, a menu shown brings a banner and a pause an interstitial.
        GameManager.GameCount = 3;
        // The menu shown again through settings brings the banner. Pausing the run started by the
        // tap brings the interstitial.
        printed = Play("click OpenSettingPanel", "click SettingPanel.ButtonClose", "tap", "click GamePanel.BtnGamePause");
        Assert.Contains("sdk: banner shown", printed);
        Assert.Contains("sdk: interstitial shown", printed);

        Launch();
        // From here on, the store reports every purchase as paid.
        SdkBridge.Paid = true;
        printed = Play("click MenuPanel.BtnPurchaseNewChar", "show");
        Assert.True(Game.IsUnLockById("006"));
        Assert.True(Game.IsUnLockById("010"));
        // The paid bundle unlocks 006 and 010, adds 1000 to the 500, makes 006 the current ship,
        // hides the tip and sets the vip key.
        Assert.Equal(1500, GameManager.Coin);
        Assert.Equal("006", GameManager.mCurrentCharId);
        Assert.Equal("Ship006(Clone)", Game.mPlayer.name);
        Assert.False(Game.menuPanel.newCharTip.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("meltavik_vip"));
        // Same game count as before, so only the vip key can account for the missing ads.
        GameManager.GameCount = 3;
        printed = Play("click OpenSettingPanel", "click SettingPanel.ButtonClose", "tap", "click GamePanel.BtnGamePause");
        Assert.DoesNotContain("sdk: banner shown", printed);
        Assert.DoesNotContain("sdk: interstitial shown", printed);
    }

    [Fact]
    public void NoAdsBoughtFromAPaidStoreSetsVip()
    {
        Launch();
        SdkBridge.Paid = true;
        // Closing the gift panel pays nothing. The paid no-ads purchase sets the vip key but,
        // unlike the bundle, unlocks no character.
        Assert.Contains("sdk: purchase com.meltavik.surfervsshark.ghskyvip: paid", Play("click EveryDayPanel.ButtonClose", "click MenuPanel.BtnNoAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("meltavik_vip"));
        Assert.Equal(1, Game.GetUnlockCharacterNum());
    }

    [Fact]
    public void SettingsToggleSaveRestoreAndMail()
    {
        Launch();
        string printed = Play("click EveryDayPanel.ButtonGetDailyGift", "click OpenSettingPanel", "show");
        Assert.Contains("panel SettingPanel", printed);
        Assert.DoesNotContain("panel MenuPanel", printed);
        // The sprite names carry the toggle states: ButtonIcons_04 and ButtonBackgrounds_01
        // before, ButtonIcons_05 and ButtonBlink once sound and battery saving are switched.
        Assert.Equal("ButtonIcons_04", Shown(printed, "SoundIcon"));
        Assert.Equal("ButtonBackgrounds_01", Shown(printed, "Batterybg"));
        printed = Play("click SettingPanel.ButtonSound", "click SettingPanel.ButtonBattery", "show");
        Assert.Equal("ButtonIcons_05", Shown(printed, "SoundIcon"));
        Assert.Equal("ButtonBlink", Shown(printed, "Batterybg"));
        // The settings sound button mutes the same global volume as the menu's.
        Assert.Equal(0, AudioListener.volume);

        // After a relaunch, both toggles read back as saved and BatterySave is on.
        printed = Launch() + Play("click OpenSettingPanel", "show");
        Assert.Equal("ButtonIcons_05", Shown(printed, "SoundIcon"));
        Assert.Equal("ButtonBlink", Shown(printed, "Batterybg"));
        Assert.True(GameManager.BatterySave);

        // Restoring with nothing owned unlocks nothing. Once the store lists two owned products,
        // restoring unlocks the characters 004 and 007 named at their ends, three in all.
        Assert.Contains("sdk: restore purchases: 0 owned", Play("click SettingPanel.ButtonRestore"));
        Assert.Equal(1, Game.GetUnlockCharacterNum());
        SdkBridge.Owned.AddRange(new[] { "com.meltavik.pixelscar.car004", "com.meltavik.pixelscar.car007" });
        Play("click SettingPanel.ButtonRestore");
        Assert.True(Game.IsUnLockById("004"));
        Assert.True(Game.IsUnLockById("007"));
        Assert.Equal(3, Game.GetUnlockCharacterNum());

        Assert.Contains("sdk: support e-mail", Play("click SettingPanel.ButtonMail"));
        // The language button is only clicked along the way. Closing returns to the menu.
        printed = Play("click SettingPanel.ButtonLanguage", "click SettingPanel.ButtonClose", "show");
        Assert.Contains("panel MenuPanel", printed);
        Assert.DoesNotContain("panel SettingPanel", printed);
    }

    [Fact]
    public void VideoRecordingStartsStopsAndReachesTheSdkPages()
    {
        Launch();
        string printed = Play("click EveryDayPanel.ButtonClose", "click OpenEveryPlayPanel", "show");
        Assert.DoesNotContain("panel MenuPanel", printed);
        Assert.Equal("ButtonIcons_35", Shown(printed, "record"));
        // Before anything is recorded, the share button is not active, so clicking it only reports
        // the missing object.
        Assert.Contains("no active object named EveryPlayPanel.ButtonEPShare", Play("click EveryPlayPanel.ButtonEPShare"));

        // Each click on the record button toggles recording, and its icon switches between
        // ButtonIcons_35 and ButtonIcons_36.
        printed = Play("click EveryPlayPanel.ButtonEPRecordStartStop", "show");
        Assert.Contains("sdk: recording started", printed);
        Assert.Equal("ButtonIcons_36", Shown(printed, "record"));
        printed = Play("click EveryPlayPanel.ButtonEPRecordStartStop", "show");
        Assert.Contains("sdk: recording stopped", printed);
        Assert.Equal("ButtonIcons_35", Shown(printed, "record"));

        printed = Play("click EveryPlayPanel.ButtonEPEverplayFeed", "click EveryPlayPanel.ButtonEPFace", "click EveryPlayPanel.ButtonEPShare");
        Assert.Contains("sdk: video feed shown", printed);
        Assert.Contains("sdk: face camera opened", printed);
        Assert.Contains("sdk: video sharing shown", printed);
        Assert.Contains("panel MenuPanel", Play("click EveryPlayPanel.ButtonClose", "show"));
    }

    [Fact]
    public void TheFreeSpinWaitGrowsWithTheSpinCountAndRestartsWhenTheClockGoesBack()
    {
        Launch();
        Assert.Equal(TimeSpan.Zero, Game.GetTimeToNextSpin());
        // Each stamp sets the next wait from the spins so far: 3, 6, 30, 60, 180 then 360 minutes,
        // which stays after the sixth.
        foreach (int minutes in new[] { 3, 6, 30, 60, 180, 360, 360 })
        {
            Game.SetLastFreeSpinDateAsNow();
            Assert.InRange(Game.GetTimeToNextSpin().TotalMinutes, minutes - 0.1, minutes);
        }
        // A stamp an hour ahead, as a UTC file time, stands for a clock that went back.
        PlayerPrefs.SetString("LastFreeSpinDate", DateTime.UtcNow.AddHours(1).ToFileTimeUtc().ToString());
        PlayerPrefs.Save();
        // At launch the future stamp is replaced by now. The wait restarts at the full 360 the
        // spin count had reached.
        Launch();
        Assert.InRange(Game.GetTimeToNextSpin().TotalMinutes, 359.9, 360);
        DateTime restarted = DateTime.FromFileTimeUtc(long.Parse(PlayerPrefs.GetString("LastFreeSpinDate")));
        Assert.InRange((DateTime.UtcNow - restarted).TotalSeconds, 0, 60);
    }

    [Fact]
    public void CaptureScreenWritesSharePngAfterOnePointSixSeconds()
    {
        Launch();
        string share = Path.Combine(dataPath, "Share.png");
        // A null target is allowed. The file is absent at 1.5 seconds and present at 1.7.
        Game.CaptureScreen(null);
        Play("wait 1.5");
        Assert.False(File.Exists(share));
        Assert.Contains("CaptureCam.WriteCapture:Share.png", Play("wait 0.2"));
        byte[] png = File.ReadAllBytes(share);
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png.Take(8));
        // The first eight bytes, then the IHDR chunk's length and type, fill bytes 0 to 15. So
        // bytes 16 to 23 are the width and height as WriteInt writes them, high byte first.
        Assert.Equal(new byte[] { 0, 0, 5, 0, 0, 0, 2, 208 }, png.Skip(16).Take(8));

        // A second capture lets go of the first one's render texture and shown texture.
        UITexture photo = new GameObject("photo").AddComponent<UITexture>();
        Game.CaptureScreen(photo);
        Play("wait 1.7");
        // rt is private, so reflection reads it to compare the render texture before and after the
        // next capture.
        System.Reflection.FieldInfo rt = typeof(CaptureCam).GetField("rt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        UnityEngine.Object firstRt = (UnityEngine.Object)rt.GetValue(CaptureCam.Instance);
        Texture first = photo.mainTexture;
        Game.CaptureScreen(photo);
        Play("wait 1.7");
        // These null checks use UnityEngine.Object's equality, which counts a destroyed object as
        // null, so both old textures must be destroyed by the second capture.
        Assert.True(firstRt == null && first == null);
        Assert.True(photo.mainTexture != null && (UnityEngine.Object)rt.GetValue(CaptureCam.Instance) != null);
    }
}
