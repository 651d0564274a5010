/// <summary>
/// Holds string ID constants for game-service entries, here one leaderboard.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_miami = "LEADERBOARD_ID_PLACEHOLDER"; // Miami
}
