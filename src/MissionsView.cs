using UnityEngine;

/// <summary>
/// The on-screen checklist of the current mission: a row for each kind of target (fish, mice,
/// vases, slippers, sofas), shown when the mission sets it, with "done/target", and progress
/// with how many of the _missionsCount targets are met.
/// </summary>
public class MissionsView : MonoBehaviour
{
	public int _missionsCount;
	public UILabel[] rows;
	public UILabel progress;

	MissionsInLevels mission;

	public void Clear()
	{
		mission = null;
		foreach (UILabel row in rows)
			row.gameObject.SetActive(false);
		progress.text = "";
	}

	public void Init()
	{
		mission = gamecontroller.Instance.currentMission;
		int[] targets = AllMissions.Targets(mission);
		for (int i = 0; i < rows.Length; i++)
			rows[i].gameObject.SetActive(targets[i] > 0);
	}

	// The checklist keeps its mission after it is completed, so the last tick still shows.
	void Update()
	{
		if (mission == null)
			return;
		int[] targets = AllMissions.Targets(mission);
		int[] done = AllMissions.Done();
		int met = 0;
		for (int i = 0; i < rows.Length; i++)
		{
			if (targets[i] == 0)
				continue;
			rows[i].text = done[i] + "/" + targets[i];
			if (done[i] >= targets[i])
				met++;
		}
		progress.text = met + "/" + _missionsCount;
	}
}
