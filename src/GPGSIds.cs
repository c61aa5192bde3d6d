/// <summary>
/// Static constant holding the id string of the total leaderboard.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_total_leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
}
