/*
 * Builds a key-to-text table for one chosen language from the Data/localString JSON resource, then
 * serves lookups from it. Initialize must run first, or every lookup falls back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LitJson;


public class LocalStringDatabase : MonoBehaviour
{
    private static Dictionary<string, string> languages;
    public static string NOT_FOUND_STRING { get { return "[STRING]"; } }

    public static bool Initialize(LanguageType langType)
    {
        // A new dictionary is made on each call, so switching language rebuilds the whole table.
        languages = new Dictionary<string, string>();
        TextAsset textAsset = Common.ResourceLoad("Data/localString", FileType.json) as TextAsset;
        LitJson.JsonData jsData = LitJson.JsonMapper.ToObject(textAsset.text);

        jsData = jsData["locallanguageData"];
        Debug.Log(string.Format("Start LanguageData. Total Count [{0}] (Data/locallanguageData)", jsData.Count));

        for (int i = 0; i < jsData.Count; i++)
        {
            try
            {
                // If reading this row's langType column throws, the catch stores the English text
                // instead. A repeated StrKey keeps the last row's value.
                languages[(string)jsData[i]["StrKey"]] = (string)jsData[i][langType.ToString()];

            }
            catch (Exception)
            {

                languages[(string)jsData[i]["StrKey"]] = (string)jsData[i][LanguageType.English.ToString()];
            }
        }
        Debug.Log(string.Format("Complete LanguageData. Total Count [{0}] (Data/locallanguageData).", jsData.Count));
        return true;
    }

    public static string GetString(string strKey)
    {
        string retString = LocalStringDatabase.NOT_FOUND_STRING;
        if ((null != languages) && (true == languages.ContainsKey(strKey)))
            retString = languages[strKey];

        // Stored text holds literal backslash-n pairs, which are turned into real line breaks
        // here. A missing key returns "[STRING]".
        return retString.Replace("\\n", "\n");
    }

    public static string GetStringOrOrgString(string strKey)
    {
        string retString = LocalStringDatabase.NOT_FOUND_STRING;
        if ((languages != null) && (true == languages.ContainsKey(strKey)))
            retString = languages[strKey];

        // A missing key returns the key itself, so an absent "TITLE" comes back as "TITLE". A
        // stored value equal to "[STRING]" also returns the key.
        if (retString == NOT_FOUND_STRING)
            return strKey;

        return retString.Replace("\\n", "\n");
    }
}
