using UnityEngine;

/// <summary>
/// The state of the mission being played.
/// </summary>
public static class AllMissions
{
	public static bool isMissionActiveNow;
	public static Npc currentNpcOfMission;
	public static Vector3 startMissionPlayerPos;

	public static int GetQuestCount(MissionsInLevels mission)
	{
		return 0;
	}

	public static void missionCompleted()
	{
	}
}
