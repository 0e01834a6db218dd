using System.Globalization;
using UnityEngine;

public enum FileType { json, prefab }

// The language columns of the string data.
public enum LanguageType { English, Korean }

public static class Common
{
    // Seconds that the loading panel may stay on screen.
    public const float LoadingWaitingTime = 3.0f;

    public static string userCountryCode = string.Empty;

    public static Object ResourceLoad(string path, FileType fileType)
    {
        return Resources.Load(path);
    }

    public static LanguageType GetSystemLanguage()
    {
        LanguageType languageType;
        if (System.Enum.TryParse(Application.systemLanguage.ToString(), out languageType))
            return languageType;
        return LanguageType.English;
    }

    public static void GetCountryCode()
    {
        userCountryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
    }
}
