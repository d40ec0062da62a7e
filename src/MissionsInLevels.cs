/*
 * Serializable record of one level's setup: its location, its name, the target counts for the
 * mission tasks, which characters and pickups are present, which rooms are open, and the level
 * time. It holds no logic; the full constructor copies each argument into the field of the same
 * name.
 */
using System;

[Serializable]
public class MissionsInLevels
{
    public int Loca;
    public string Name;
    public int Fishes;
    public int Mouses;
    public int UseCheese;
    public int UseWistle;
    public int FightWithDog;
    public int BrokeVasa;
    public int PipiInTapki;
    public int PodranoDivanov;
    public bool HasDog;
    public bool HasHosyain;
    public bool HasCoins;
    public bool HasMouses;
    public bool WCOpen;
    public bool BedRoomOpen;
    public bool DiningRoomOpen;
    public bool KitchenOpen;
    public float LevelTime;

    public MissionsInLevels(int loca, string name, int fishes, int mouses, int useCheese, int useWistle,
        int fightWithDog, int brokeVasa, int pipiInTapki, int podranoDivanov,
        bool hasDog, bool hasHosyain, bool hasCoins, bool hasMouses, bool wcOpen, bool bedRoomOpen,
        bool diningRoomOpen, bool kitchenOpen, float levelTime)
    {
        Loca = loca;
        Name = name;
        Fishes = fishes;
        Mouses = mouses;
        UseCheese = useCheese;
        UseWistle = useWistle;
        FightWithDog = fightWithDog;
        BrokeVasa = brokeVasa;
        PipiInTapki = pipiInTapki;
        PodranoDivanov = podranoDivanov;
        HasDog = hasDog;
        HasHosyain = hasHosyain;
        HasCoins = hasCoins;
        HasMouses = hasMouses;
        WCOpen = wcOpen;
        BedRoomOpen = bedRoomOpen;
        DiningRoomOpen = diningRoomOpen;
        KitchenOpen = kitchenOpen;
        LevelTime = levelTime;
    }

    /// <summary>
    /// Leaves every field at its default: zero counts and time, false flags and a null Name.
    /// </summary>
    public MissionsInLevels()
    { }
}
