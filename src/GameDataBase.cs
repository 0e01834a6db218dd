/*
 * A lazily made single instance whose LoadData reads the Resources text asset Data/data as JSON
 * and gives it to the string database, then sets up the country-code database.
 */
using UnityEngine;

public class GameDataBase
{
    static GameDataBase instance;

    public static GameDataBase GetInstance()
    {
        if (instance == null)
            instance = new GameDataBase();
        return instance;
    }

    public void LoadData()
    {
        TextAsset textAsset = Common.ResourceLoad("Data/data", FileType.json) as TextAsset;
        StringDatabase.Initialize(LitJson.JsonMapper.ToObject(textAsset.text));
        CountryCodeDatabase.Initialize();
    }
}
