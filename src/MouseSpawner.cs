using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns the mice of a mission, one at each of its children.
/// </summary>
public class MouseSpawner : MonoBehaviour
{
	public static MouseSpawner Instance;

	public GameObject mousePref;

	List<GameObject> mice = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	public void StartMousing()
	{
		foreach (Transform point in transform)
			mice.Add(Instantiate(mousePref, point.position, point.rotation));
	}

	public void StopMousing()
	{
		foreach (GameObject mouse in mice)
			Destroy(mouse);
		mice.Clear();
	}
}
