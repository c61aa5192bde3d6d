/*
 * Covers a first launch: the daily gift panel and the menu both show. Claiming the gift gives 500
 * coins, and a tap starts a run.
 */
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstLaunchOffersTheDailyGiftThenATapStartsARun()
    {
        string first = Launch() + Play("show");
        Assert.Contains("panel EveryDayPanel", first);
        Assert.Contains("panel MenuPanel", first);

        string run = Play("click EveryDayPanel.ButtonGetDailyGift", "tap", "wait 3", "show");
        Assert.Equal("500", Shown(run, "coinLabel"));
        Assert.DoesNotContain("panel EveryDayPanel", run);
        Assert.Contains("panel GamePanel", run);
        int early = int.Parse(Shown(run, "mScoreLabel"));

        string later = Play("wait 5", "show");
        // The score keeps rising over five more seconds while sharks and coins appear.
        Assert.True(int.Parse(Shown(later, "mScoreLabel")) > early);
        Assert.Matches("sharks [1-9]", later);
        Assert.Matches("coins [1-9]", later);
    }
}
