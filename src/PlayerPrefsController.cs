using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Keeps the energy state as strings under "key.param". EnergyForGame saves them with
/// float.ToString() and DateTime.ToString(), so they are parsed back with the current culture.
/// </summary>
public static class PlayerPrefsController
{
	public enum enListParamsEnergy
	{
		CountEnergy,
		LastDateTime
	}

	public static string KeyPrefsEnergy = "Energy";

	public static void SaveCurrentEnergy(string key, enListParamsEnergy param, string value)
	{
		PlayerPrefs.SetString(key + "." + param, value);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Never null. With nothing saved (or unreadable values) the energy is full and the last
	/// time is long past.
	/// </summary>
	public static EnergyInGame GetStatsEnergy(string key)
	{
		EnergyInGame energy = new EnergyInGame();
		energy.CountEnergy = EnergyForGame.DEFF_VALUE_ENERGY;
		energy.CurrTime = DateTime.Now;
		energy.LastTime = DateTime.MinValue;

		float count;
		string countText = PlayerPrefs.GetString(key + "." + enListParamsEnergy.CountEnergy, string.Empty);
		if (float.TryParse(countText, NumberStyles.Float, CultureInfo.CurrentCulture, out count))
			energy.CountEnergy = count;

		DateTime last;
		string timeText = PlayerPrefs.GetString(key + "." + enListParamsEnergy.LastDateTime, string.Empty);
		if (DateTime.TryParse(timeText, CultureInfo.CurrentCulture, DateTimeStyles.None, out last))
			energy.LastTime = last;

		return energy;
	}
}
