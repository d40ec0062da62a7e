using UnityEngine;

/// <summary>
/// Notifications of completed mission targets: the sprite of entry i (fish, mice, vases,
/// slippers, sofas, as AllMissions.Targets orders them) lights once that target is met.
/// Entry 5's sprite is where the mission's reward flies to.
/// </summary>
public class MissionsNotify : MonoBehaviour
{
	[System.Serializable]
	public class MissionEntry
	{
		public UISprite sprite;
	}

	public static MissionsNotify Instance;

	public MissionEntry[] missions;

	// Kept after gamecontroller clears its mission on completion, so the last target still lights.
	MissionsInLevels mission;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (gamecontroller.Instance.currentMission != null)
			mission = gamecontroller.Instance.currentMission;
		if (mission == null)
			return;
		int[] targets = AllMissions.Targets(mission);
		int[] done = AllMissions.Done();
		for (int i = 0; i < targets.Length; i++)
		{
			if (targets[i] > 0 && done[i] >= targets[i])
				missions[i].sprite.enabled = true;
		}
	}

	public void ClearListOfCompletedMissions()
	{
		mission = null;
		// The five targets' entries; entry 5 is not a target.
		for (int i = 0; i < 5; i++)
			missions[i].sprite.enabled = false;
	}
}
