using UnityEngine;

/// <summary>
/// Local storage of the saved models: one string a key, kept in PlayerPrefs.
/// </summary>
public class StStorageLocal
{
    public static string get(string key)
    {
        return PlayerPrefs.GetString(key, "");
    }

    public static void put(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
