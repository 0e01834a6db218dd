/*
 * Holds one leaderboard's index, name, iosCode and aosCode, each in an obscured anti-cheat type.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class LeaderboardData
{
    public ObscuredInt index = 0;
    public ObscuredString name = string.Empty;
    public ObscuredString iosCode = string.Empty;
    public ObscuredString aosCode = string.Empty;
}
