using UnityEngine;

/// <summary>
/// The on-screen checklist of the current mission.
/// </summary>
public class MissionsView : MonoBehaviour
{
	public int _missionsCount;

	public void Clear()
	{
	}

	public void Init()
	{
	}
}
