using UnityEngine;

//Save and load Booleans from PlayerPrefs.
public class PlayerPrefsX
{
    // Writes a bool value to the preferences file.
    public static void SetBool(string name, bool booleanValue)
    {
        // Stored as an int, 1 for true and 0 for false, so the key can be read back with
        // PlayerPrefs.GetInt.
        PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
    }

    // Reads a bool value from the preferences file. Returns false if no value was written before.
    public static bool GetBool(string name)
    {
        // Only a stored 1 counts as true; any other int, or a missing key (read as 0), gives
        // false.
        return PlayerPrefs.GetInt(name) == 1 ? true : false;
    }

    // Reads a bool value from the preferences file. Returns defaultValue if no value was written before.
    public static bool GetBool(string name, bool defaultValue)
    {
        // HasKey is checked first because a missing key would otherwise read as false and hide
        // defaultValue.
        if (PlayerPrefs.HasKey(name)) return GetBool(name);
        return defaultValue;
    }
}
