/*
 * Result of a player stats load, carrying both its status and the statistics.
 */
namespace Com.Google.Android.Gms.Games.Stats {
    using Com.Google.Android.Gms.Common.Api;

    public interface Stats_LoadPlayerStatsResult : Result {
        PlayerStats getPlayerStats();
    }
}
