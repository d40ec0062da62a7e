using UnityEngine;

/// <summary>
/// A character who gives the cat missions, one after another; the index of the current one is
/// saved per level and NPC.
/// </summary>
public class Npc : MonoBehaviour
{
	public MissionsInLevels[] missions;
	public int currentMission;
	public GameObject lookPoint;

	string Key
	{
		get { return Application.loadedLevelName + name + "_mission"; }
	}

	// Read in Awake, so gamecontroller's Start already sees the saved mission.
	void Awake()
	{
		currentMission = PlayerPrefs.GetInt(Key, 0);
	}

	/// <summary>
	/// The mission this NPC offers now, or null once all are done.
	/// </summary>
	public MissionsInLevels GetMissionFromNpc()
	{
		if (currentMission < missions.Length)
			return missions[currentMission];
		return null;
	}

	public void NextMission()
	{
		currentMission++;
		Prefs.Save(Key, currentMission);
	}
}
