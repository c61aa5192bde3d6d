/*
 * Plays scripted runs through the shared game harness and checks what the player sees and hears:
 * steering, sea tiles, coins, lives, revive, game over, end-panel buttons and pause. Each test
 * starts a run, feeds input commands to Play, and reads the printed output and the live scene
 * objects. Shown pulls one label's text out of that output. Several tests aim sharks straight at
 * the ship so that deaths come quickly and predictably.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The run and the end panel: jobs 3 to 9 and 15.</summary>
public class RunTests : GameTest
{
    static ShipController Ship { get { return Game.mPlayer; } }

    /// <summary>Sharks surface dead ahead, so each one reaches a ship that sails straight on.</summary>
    static void SharksHeadOn()
    {
        EnemyManager.Instance.createAngle = 0;
    }

    [Fact]
    public void ASteeringKeyStartsARunWithThreeLivesSharksAndCoins()
    {
        Launch();
        // The daily gift panel must be closed first. A short tap of a steering key then starts the
        // run in place of the menu.
        string printed = Play("click EveryDayPanel.ButtonClose", "key D 0.1", "show");
        Assert.DoesNotContain("panel MenuPanel", printed);
        Assert.Equal("0", Shown(printed, "mScoreLabel"));
        Assert.Contains("life=3", printed);
        Assert.Contains("sound: tapStartSound", printed);
        Assert.Contains("sound: gameMusic", printed);
        // All three life markers are lit at the start, matching life=3.
        Assert.All(Game.gamePanel.mPlayerLifeTags, tag => Assert.True(tag.activeSelf));

        printed = Play("wait 8", "show");
        // After eight seconds of play the score label reads 8, so the score counts up with time
        // survived.
        Assert.Equal("8", Shown(printed, "mScoreLabel"));
        Assert.Matches("sharks [1-9]", printed);
        Assert.Matches("coins [1-9]", printed);
        Assert.Contains("sound: waterSplashSound", printed);
    }

    [Fact]
    public void KeysAndTurnButtonsTurnAndBankTheShipWhileItSailsOn()
    {
        StartRun();
        Transform tilt = Ship.GetComponentsInChildren<ShipTilt>()[0].transform;
        Vector3 start = Ship.transform.position;

        Play("key A 0.5");
        // Holding A for half a second turns the yaw from 0 to about 315, which is -45 degrees or
        // about 90 degrees a second. The bank settles near 354, a lean of about -6 degrees.
        Assert.InRange(Ship.transform.eulerAngles.y, 314, 316);
        Assert.InRange(tilt.localRotation.eulerAngles.z, 353, 355);

        Play("hold TurnRight 1");
        // One second on TurnRight swings the yaw from 315 through 0 to about 45, the same 90
        // degrees a second. The lean flips to about +12 degrees.
        Assert.InRange(Ship.transform.eulerAngles.y, 44, 46);
        Assert.InRange(tilt.localRotation.eulerAngles.z, 11, 13);
        Assert.Null(GameObject.Find("turnTip"));
        // The ship keeps moving while it turns, covering more than 8 units over the 1.5 seconds of
        // input.
        Assert.True(Vector3.Distance(start, Ship.transform.position) > 8);

        Play("hold TurnLeft 0.5");
        // Half a second left takes 45 back to 0. IEEERemainder maps a reading such as 359.6 to
        // -0.4, so the check accepts drift on either side of zero.
        Assert.InRange(Math.IEEERemainder(Ship.transform.eulerAngles.y, 360), -1, 1);
    }

    [Fact]
    public void SeaTilesAppearAheadAndFarOnesGo()
    {
        StartRun();
        // A run begins with nine sea tiles.
        Assert.Equal(9, UnityEngine.Object.FindObjectsOfType<PlaneCtrl>().Length);
        Play("wait 6");
        float[] rows = UnityEngine.Object.FindObjectsOfType<PlaneCtrl>().Select(p => p.transform.position.z).ToArray();
        // Six seconds of sailing have spawned a row further ahead at z=60 and removed the row
        // behind at z=-30.
        Assert.Contains(60f, rows);
        Assert.DoesNotContain(-30f, rows);
    }

    [Fact]
    public void ReachingACoinPaysOneAndIsSaved()
    {
        StartRun();
        string printed = Play("wait 3.6", "show");
        Assert.Equal("1", Shown(printed, "coinLabel"));
        // Exactly one pickup sound shows that the coin paid once and was not counted twice.
        Assert.Single(printed.Split('\n'), line => line.StartsWith("sound: coinGetSound"));
        // Relaunching the game still shows 1 coin, so the coin count was written to saved data.
        Assert.Equal("1", Shown(Launch() + Play("show"), "coinLabel"));
    }

    [Fact]
    public void SharksTakeOneLifeAHitThenBlinkThenTheLastLifeEndsTheRun()
    {
        StartRun();
        SharksHeadOn();
        // WaitUntil polls for up to 10 seconds and returns everything printed meanwhile.
        string printed = WaitUntil(() => Ship.life < 3, 10);
        // The shark that hit is gone; no new one comes to spoil the count of lives below.
        Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), shark => Assert.True(Vector3.Distance(shark.transform.position, Ship.transform.position) > 1.5f));
        EnemyManager.Instance.StopCreateEnemy();
        Assert.Contains("sound: hitShipSound", printed);
        Assert.Equal(2, Ship.life);
        Assert.True(Ship.LifeSecondFX.activeSelf);
        Assert.False(Game.gamePanel.mPlayerLifeTags[2].activeSelf);

        // The ship is still blinking from the first hit, so this hit costs no life.
        Ship.HitToDeath();
        Assert.Equal(2, Ship.life);
        Play("wait 3.1");
        // After 3.1 seconds the body is visible again and the ship can be hit once more.
        Assert.True(Ship.meshBody.activeSelf);

        Ship.HitToDeath();
        Assert.Equal(1, Ship.life);
        Assert.True(Ship.lifeOneFX.activeSelf);
        Play("wait 3.1");

        // Only a score above 20 earns the revive offer.
        GameManager.Score = 20;
        Ship.HitToDeath();
        Assert.True(Ship.isDeath);
        printed = Play("wait 0.1");
        Assert.Contains("sound: playerDieSound", printed);
        Assert.Contains("DeathFX(Clone)", Ship.GetComponentsInChildren<Transform>().Select(t => t.name));
        Assert.False(Game.revivePanel.gameObject.activeSelf);
        // About a second after death the ship is gone from the scene and the end panel is up.
        Assert.Contains("ship none", Play("wait 1", "show"));
        Assert.True(Game.endPanel.gameObject.activeSelf);
    }

    [Fact]
    public void ReviveBringsThreeLivesBackOnceOnly()
    {
        StartRun();
        SharksHeadOn();
        // The first death with a score over 20 opens the revive panel.
        WaitUntil(() => Game.revivePanel.gameObject.activeSelf, 25);
        Assert.True(GameManager.Score > 20);
        string printed = Play("click RevivePanel.BtnRevive", "show");
        Assert.Contains("sdk: video ad played to the end", printed);
        Assert.DoesNotContain("panel RevivePanel", printed);
        Assert.Contains("life=3", printed);
        Assert.False(Ship.isDeath);
        Vector3 revived = Ship.transform.position;
        Ship.HitToDeath();
        // Just after reviving, the ship cannot be hit, so a hit leaves all three lives.
        Assert.Equal(3, Ship.life);
        Play("wait 1");
        // The revived ship sails forward from where it came back.
        Assert.True(Ship.transform.position.z > revived.z);

        // Assert.IsType returns the bool itself. The condition therefore waits for the second
        // death to skip the revive panel and open the end panel directly.
        WaitUntil(() => !Assert.IsType<bool>(Game.revivePanel.gameObject.activeSelf) && Game.endPanel.gameObject.activeSelf, 25);
    }

    [Fact]
    public void CancellingOrLettingTheReviveRunOutEndsTheRun()
    {
        StartRun();
        SharksHeadOn();
        WaitUntil(() => Game.revivePanel.gameObject.activeSelf, 25);
        // Cancelling the revive moves to the end panel within 0.4 seconds.
        Play("click RevivePanel.ReviceCancel", "wait 0.4");
        Assert.True(Game.endPanel.gameObject.activeSelf);

        // The second part replays and dies again, then lets the revive offer run out without
        // input.
        Play("click EndPanel.BtnGameReplay", "tap");
        SharksHeadOn();
        WaitUntil(() => Game.revivePanel.gameObject.activeSelf, 25);
        Play("wait 4");
        // Four seconds in, the countdown slider has drained to between 0.05 and 0.35. The offer is
        // still open.
        Assert.InRange(Game.revivePanel.reviveSlider.sliderValue, 0.05f, 0.35f);
        Assert.False(Game.endPanel.gameObject.activeSelf);
        Play("wait 1.5");
        Assert.False(Game.revivePanel.gameObject.activeSelf);
        // By 5.5 seconds the offer has expired on its own and the end panel has taken its place.
        Assert.True(Game.endPanel.gameObject.activeSelf);
    }

    [Fact]
    public void GameOverShowsSavesAndSendsTheBestWithAnInterstitialEveryThirdGame()
    {
        StartRun();
        Play("wait 5");
        // The first run scored five seconds' worth, so it sets the best score that later runs fail
        // to beat.
        string printed = Die() + Play("show");
        int best = GameManager.Score;
        Assert.Equal(best.ToString(), Shown(printed, "scoreLabel"));
        Assert.Equal("TOP " + best, Shown(printed, "highscoreLabel"));
        Assert.Contains("sdk: score " + best + " sent to " + GPGSIds.leaderboard_total_leaderboard, printed);
        Assert.DoesNotContain("interstitial", printed);

        Play("click EndPanel.BtnGameReplay", "tap");
        printed = Die() + Play("show");
        // The second run dies at once, scores below the first, and leaves the TOP label unchanged.
        Assert.True(GameManager.Score < best);
        Assert.Equal(GameManager.Score.ToString(), Shown(printed, "scoreLabel"));
        Assert.Equal("TOP " + best, Shown(printed, "highscoreLabel"));
        Assert.DoesNotContain("interstitial", printed);

        Play("click EndPanel.BtnGameReplay", "tap");
        // The third game over in a row is the one that shows an interstitial.
        Assert.Contains("sdk: interstitial shown", Die());
        Launch();
        // After a relaunch the high score still holds the first run's best.
        Assert.Equal(best, GameManager.HighScore);
    }

    [Fact]
    public void EndPanelReplaysKeepingDataAndPaysRatesSharesAndRanks()
    {
        StartRun();
        Play("wait 4");
        Die();
        int coins = GameManager.Coin;
        int best = GameManager.HighScore;
        // The earn-coin banner comes when the rate banner, on a 3-in-10 roll, doesn't; each showing re-rolls.
        while (Game.endPanel.bannerRate.activeSelf) Play("click EndPanel.ButtonGacha", "click PrizePanel.CloseButton");
        string printed = Play("click EndPanel.ButtonAds", "show");
        Assert.Equal((coins + 200).ToString(), Shown(printed, "coinLabel"));
        Assert.Equal("Earn 200", Shown(printed, "adsLabel"));
        // The earn-coins button pays 200 once and then is no longer active.
        Assert.Contains("no active object named EndPanel.ButtonAds", Play("click EndPanel.ButtonAds"));

        printed = Play("click EndPanel.ButtonShare", "click EndPanel.ButtonRank");
        Assert.Contains("sdk: share \"Surfer VS Shark! Top is " + best + "\"", printed);
        // Sharing writes an Icon.png under the data path and passes that path along.
        Assert.Contains(System.IO.Path.Combine(dataPath, "Icon.png"), printed);
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(dataPath, "Icon.png")));
        Assert.Contains("sdk: leaderboard " + GPGSIds.leaderboard_total_leaderboard + " best " + best, printed);

        // The rate banner comes on a 3-in-10 roll each time the panel shows; once rated, never again.
        for (int i = 0; !Game.endPanel.bannerRate.activeSelf; i++)
        {
            // This cap of 80 tries turns a missing banner into a failure rather than an endless
            // loop. At 3 in 10 per showing, 80 misses in a row has a chance of about 4e-13.
            Assert.True(i < 80);
            Play("click EndPanel.ButtonGacha", "click PrizePanel.CloseButton");
        }
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.meltavik.surfervsshark", Play("click EndPanel.BtnRate"));
        // Once the game is rated, 30 more showings with no banner suffice. Without rating, the
        // chance of 30 misses would be about 0.7^30, which is 2e-5.
        for (int i = 0; i < 30; i++)
        {
            Play("click EndPanel.ButtonGacha", "click PrizePanel.CloseButton");
            Assert.False(Game.endPanel.bannerRate.activeSelf);
        }

        printed = Play("click EndPanel.BtnGameReplay", "show");
        BlackFade cover = Game.mBlackFade.GetComponent<BlackFade>();
        // Replay first covers the screen with the black fade. The cover clears within a second,
        // while coins and the best score carry over to the menu.
        Assert.True(cover.spiteBg.gameObject.activeSelf);
        Assert.Contains("panel MenuPanel", printed);
        Assert.Equal((coins + 200).ToString(), Shown(printed, "coinLabel"));
        Assert.Equal(best, GameManager.HighScore);
        Play("wait 1");
        Assert.False(cover.spiteBg.gameObject.activeSelf);
    }

    [Fact]
    public void PauseStopsTheRunAndResumesAfterACountdown()
    {
        StartRun();
        string printed = Play("wait 2", "click GamePanel.BtnGamePause", "show");
        // Pausing also shows an interstitial.
        Assert.Contains("sdk: interstitial shown", printed);
        Assert.Equal("PAUSED", Shown(printed, "pauseLable"));
        Vector3 stopped = Ship.transform.position;
        Assert.Equal("2", Shown(Play("wait 2", "show"), "mScoreLabel"));
        // While paused, the score stays at 2 and the ship does not move.
        Assert.Equal(stopped, Ship.transform.position);

        int coins = GameManager.Coin;
        Assert.Equal((coins + 200).ToString(), Shown(Play("click PausePanel.BtnAds", "show"), "coinLabel"));
        // Unpausing starts a countdown of 3, 2 and 1, one step a second. The ship stays frozen
        // throughout.
        Assert.Equal("3", Shown(Play("click PausePanel.BtnUnPause", "show"), "unPauseLable"));
        Assert.Equal("2", Shown(Play("wait 1", "show"), "unPauseLable"));
        Assert.Equal("1", Shown(Play("wait 1", "show"), "unPauseLable"));
        Assert.Equal(stopped, Ship.transform.position);
        printed = Play("wait 1.1", "show");
        Assert.DoesNotContain("panel PausePanel", printed);
        // About three seconds after unpause, time scale is back to 1 and the ship moves again.
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(stopped, Ship.transform.position);
    }
}
