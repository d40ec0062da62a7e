using UnityEngine;

/// <summary>
/// The state of the mission being played.
/// </summary>
public static class AllMissions
{
	public static bool isMissionActiveNow;
	public static Npc currentNpcOfMission;
	public static Vector3 startMissionPlayerPos;

	/// <summary>
	/// The mission's targets, in the order gamecontroller checks them: fish, mice, vases,
	/// slippers, sofas.
	/// </summary>
	public static int[] Targets(MissionsInLevels mission)
	{
		return new int[] { mission.Fishes, mission.Mouses, mission.BrokeVasa, mission.PipiInTapki, mission.PodranoDivanov };
	}

	/// <summary>
	/// What the cat has done towards each target, in the same order.
	/// </summary>
	public static int[] Done()
	{
		gamecontroller gc = gamecontroller.Instance;
		return new int[] { gc.fishes_count, gc.coughtMouses, gc.brokeVasa, gc.pipiInTapki, gc.podranoDivanov };
	}

	/// <summary>
	/// How many targets the mission sets; a target of zero is no quest.
	/// </summary>
	public static int GetQuestCount(MissionsInLevels mission)
	{
		int count = 0;
		foreach (int target in Targets(mission))
		{
			if (target > 0)
				count++;
		}
		return count;
	}

	/// <summary>
	/// The NPC moves on to its next mission, the reward is paid and the win screen shows.
	/// </summary>
	public static void missionCompleted()
	{
		currentNpcOfMission.NextMission();
		gamecontroller.Instance.RewardForMissionCompletion();
		gamecontroller.Instance.EndGame();
	}
}
