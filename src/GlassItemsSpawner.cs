using UnityEngine;

/// <summary>
/// Respawns the breakable items under itself at each mission start: Clear removes what is left,
/// Spawn puts every item of items back where it stands in the room.
/// </summary>
public class GlassItemsSpawner : MonoBehaviour
{
	public static GlassItemsSpawner instance;

	public GameObject[] items;

	void Awake()
	{
		instance = this;
	}

	public void Clear()
	{
		// Destroy waits for the end of the frame, so the children can be walked while removing them.
		foreach (Transform child in transform)
			Destroy(child.gameObject);
	}

	public void Spawn()
	{
		foreach (GameObject item in items)
		{
			GameObject glass = Instantiate(item, item.transform.position, item.transform.rotation);
			glass.transform.parent = transform;
		}
	}
}
