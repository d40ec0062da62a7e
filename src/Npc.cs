using UnityEngine;

/// <summary>
/// A character who gives the cat missions.
/// </summary>
public class Npc : MonoBehaviour
{
	public int currentMission;
	public GameObject lookPoint;

	public MissionsInLevels GetMissionFromNpc()
	{
		return null;
	}
}
