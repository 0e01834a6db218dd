/*
 * A lazily made single instance holding the country code. LoadData reads it from the PlayerPrefs
 * key CountryCode, giving empty if it was never saved, and SetCountryCode updates the field and
 * PlayerPrefs together.
 */
using UnityEngine;

public class UserInfoManager
{
    static UserInfoManager instance;

    public string countryCode = string.Empty;

    public static UserInfoManager GetInstance()
    {
        if (instance == null)
            instance = new UserInfoManager();
        return instance;
    }

    public void LoadData()
    {
        countryCode = PlayerPrefs.GetString("CountryCode", string.Empty);
    }

    public void SetCountryCode(string countryCode)
    {
        this.countryCode = countryCode;
        PlayerPrefs.SetString("CountryCode", countryCode);
    }
}
