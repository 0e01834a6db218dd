/*
 * Loads country entries from the Data/iso3166-1 JSON resource into a static list and answers
 * lookups by two-letter code. Initialize must run before either lookup, because the list is null
 * until then and the loops would throw.
 */
using System.Collections.Generic;
using UnityEngine;

public class CountryCodeData
{
    public int nCode;
    public string name = string.Empty;
    public string a2Code = string.Empty;
    public string spriteName = string.Empty;
}

public class CountryCodeDatabase : MonoBehaviour
{
    static private List<CountryCodeData> countryCodeDatas;

    static public bool Initialize()
    {
        TextAsset textAsset;
        LitJson.JsonData jsData;
        bool result;
        try
        {
            // A null resource makes textAsset.text throw. The catch below rethrows unchanged, so
            // load and parse failures reach the caller.
            textAsset = Common.ResourceLoad("Data/iso3166-1", FileType.json) as TextAsset;
            jsData = LitJson.JsonMapper.ToObject(textAsset.text);
            result = Initialize(jsData);
        }
        catch
        {
            throw;
        }
        return result;
    }
    static public bool Initialize(LitJson.JsonData jsData)
    {
        try
        {
            // Each call replaces the list. If a row fails to convert, the exception propagates and
            // the list keeps only the rows added before it.
            countryCodeDatas = new List<CountryCodeData>();

            LitJson.JsonData jdata = jsData["countryCode"];
            Debug.Log(string.Format("Start CountryCodeData. Total Count [{0}] (Data/countryCode)", jdata.Count));

            for (int i = 0; i < jdata.Count; i++)
            {
                CountryCodeData countryCodeData = new CountryCodeData();
                // Every row needs nCode, name, a2Code and spriteName. The LitJson casts throw if a
                // field is missing or has another JSON type.
                countryCodeData.nCode = (int)jdata[i]["nCode"];
                countryCodeData.name = (string)jdata[i]["name"];
                countryCodeData.a2Code = (string)jdata[i]["a2Code"];
                countryCodeData.spriteName = (string)jdata[i]["spriteName"];
                countryCodeDatas.Add(countryCodeData);
            }
            Debug.Log(string.Format("Complete CountryCodeData. Total Count [{0}] (Data/countryCode).", jdata.Count));
        }
        catch
        {
            throw;
        }
        return true;
    }

    static public CountryCodeData GetCountryCodeData(string a2Code)
    {
        // Linear scan with an ordinal, case-sensitive string comparison. It returns the first
        // match, or null when nothing matches.
        for (int i = 0; i < countryCodeDatas.Count; i++)
        {
            if (countryCodeDatas[i].a2Code == a2Code)
                return countryCodeDatas[i];
        }
        return null;
    }

    static public string GetNationalFlagName(string a2Code)
    {
        for (int i = 0; i < countryCodeDatas.Count; i++)
        {
            if (countryCodeDatas[i].a2Code == a2Code)
                return countryCodeDatas[i].spriteName;
        }
        // An unmatched code yields the literal "none" instead of null.
        return "none";
    }
}
