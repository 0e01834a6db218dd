using UnityEngine;

public static class Prefs
{
    // The saved language, else the system's.
    public static void Initialize()
    {
        GameManager.Instance.defalutLanguage = (LanguageType)PlayerPrefs.GetInt("LanguageType", (int)Common.GetSystemLanguage());
    }
}
