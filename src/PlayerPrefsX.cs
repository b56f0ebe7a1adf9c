/*
 * Stores booleans in PlayerPrefs as the integers 1 or 0.
 */
using UnityEngine;

public class PlayerPrefsX
{
	public static bool setInitialState = false;
	
	public static void SetBool(string name, bool booleanValue)
	{
		PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
	}
	
	public static bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}	
	
	/// <summary>
	/// A missing key returns defaultValue, while any stored value other than 1 reads as false.
	/// </summary>
	public static bool GetBool(string name, bool defaultValue)
	{
		if (PlayerPrefs.HasKey(name))
		{
			return GetBool(name);
		}
				
		return defaultValue;
	}
}
