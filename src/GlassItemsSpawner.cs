using UnityEngine;

/// <summary>
/// Respawns the breakable items under itself at each mission start.
/// </summary>
public class GlassItemsSpawner : MonoBehaviour
{
	public static GlassItemsSpawner instance;

	void Awake()
	{
		instance = this;
	}

	public void Clear()
	{
	}

	public void Spawn()
	{
	}
}
