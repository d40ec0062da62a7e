using UnityEngine;

/// <summary>
/// The dog's contact with the cat; attacked is true while the dog hits it.
/// </summary>
public class contact_enemy : MonoBehaviour
{
	public static contact_enemy Instance;

	public bool attacked;

	void Awake()
	{
		Instance = this;
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
			attacked = true;
	}

	void OnTriggerExit(Collider col)
	{
		if (col.tag == "Player")
			attacked = false;
	}
}
