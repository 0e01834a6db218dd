/*
 * Holds one achievement's definition: index, name, social type, per-platform codes and completion
 * value, each kept in an obscured anti-cheat type.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class AchievementData
{
    public ObscuredInt index = 0;
    public ObscuredString name = string.Empty;
    public SocialAchievementType type = SocialAchievementType.Size;
    public ObscuredString socialId = string.Empty;
    public ObscuredString iosCode = string.Empty;
    public ObscuredString aosCode = string.Empty;
    public ObscuredInt completeValue = 0;
}
