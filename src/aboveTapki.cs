using UnityEngine;

/// <summary>
/// The owner's slippers: isAboveTapki is true while the cat is over them.
/// </summary>
public class aboveTapki : MonoBehaviour
{
	public static bool isAboveTapki;

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
			isAboveTapki = true;
	}

	void OnTriggerExit(Collider col)
	{
		if (col.tag == "Player")
			isAboveTapki = false;
	}
}
