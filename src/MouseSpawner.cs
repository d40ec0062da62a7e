using UnityEngine;

/// <summary>
/// Spawns the mice of a mission.
/// </summary>
public class MouseSpawner : MonoBehaviour
{
	public static MouseSpawner Instance;

	void Awake()
	{
		Instance = this;
	}

	public void StartMousing()
	{
	}

	public void StopMousing()
	{
	}
}
