using UnityEngine;

/// <summary>
/// Notifications of completed mission targets.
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

	void Awake()
	{
		Instance = this;
	}

	public void ClearListOfCompletedMissions()
	{
	}
}
