/*
 * Fills a static key-to-text table from a languageData array, read either from the Data/data JSON
 * resource or from JSON passed in. The column used is GameManager.Instance.defalutLanguage, with
 * English as the fallback. Lookups return "[STRING]" or the key itself when a key is absent or the
 * table has not been built, and they turn literal backslash-n into line breaks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LitJson;


public class StringDatabase : MonoBehaviour
{
    private static Dictionary<string, string> languages;
    public static string NOT_FOUND_STRING { get { return "[STRING]"; } }

    public static bool Initialize()
    {
        // Replaces any earlier table, so the last Initialize call wins.
        languages = new Dictionary<string, string>();
        TextAsset textAsset = Common.ResourceLoad("Data/data", FileType.json) as TextAsset;
        LitJson.JsonData jsData = LitJson.JsonMapper.ToObject(textAsset.text);

        jsData = jsData["languageData"];
        Debug.Log(string.Format("Start LanguageData. Total Count [{0}] (Data/LanguageData)", jsData.Count));

        for (int i = 0; i < jsData.Count; i++)
        {
            try
            {
                // The column name is the enum value's name, so the language must match a JSON
                // field. If reading it throws, the English field is used; if that also throws, the
                // exception leaves Initialize with the table only partly filled.
                languages[(string)jsData[i]["StrKey"]] = (string)jsData[i][GameManager.Instance.defalutLanguage.ToString()];

            }
            catch (Exception)
            {

                languages[(string)jsData[i]["StrKey"]] = (string)jsData[i][LanguageType.English.ToString()];
            }
        }
        Debug.Log(string.Format("Complete LanguageData. Total Count [{0}] (Data/LanguageData).", jsData.Count));
        return true;
    }

    public static bool Initialize(LitJson.JsonData data)
    {
        // Same loading as the parameterless overload, for JSON already in hand. The data must
        // contain a languageData array.
        languages = new Dictionary<string, string>();

        data = data["languageData"];
        Debug.Log(string.Format("Start LanguageData. Total Count [{0}] (Data/LanguageData)", data.Count));

        for (int i = 0; i < data.Count; i++)
        {
            try
            {
                languages[(string)data[i]["StrKey"]] = (string)data[i][GameManager.Instance.defalutLanguage.ToString()];

            }
            catch (Exception)
            {

                languages[(string)data[i]["StrKey"]] = (string)data[i][LanguageType.English.ToString()];
            }
        }
        Debug.Log(string.Format("Complete LanguageData. Total Count [{0}] (Data/LanguageData).", data.Count));
        return true;
    }

    public static string GetString(string strKey)
    {
        string retString = StringDatabase.NOT_FOUND_STRING;
        if ((null != languages) && (true == languages.ContainsKey(strKey)))
            retString = languages[strKey];

        return retString.Replace("\\n", "\n");
    }

    public static string GetStringOrOrgString(string strKey)
    {
        string retString = StringDatabase.NOT_FOUND_STRING;
        if ((languages != null) && (true == languages.ContainsKey(strKey)))
            retString = languages[strKey];

        // For a missing key, or a value equal to "[STRING]", strKey is returned as given, with no
        // newline conversion.
        if (retString == NOT_FOUND_STRING)
            return strKey;

        return retString.Replace("\\n", "\n");
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
