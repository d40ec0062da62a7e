/*
 * Keeps the gold count in PlayerPrefsHelper under one fixed key, read and written on every access.
 */
using UnityEngine;

public static class PELLATORGold
{
    public static int Value
    {
        get { return PlayerPrefsHelper.GetInt("PELLATORGold."); }
        set { PlayerPrefsHelper.SetInt("PELLATORGold.", value); }
    }
}
