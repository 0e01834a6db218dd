/// <summary>
/// Has a single member, Size, whose value is 0.
/// </summary>
public enum SocialAchievementType
{
    Size
}
