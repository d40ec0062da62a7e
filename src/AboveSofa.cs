using UnityEngine;

/// <summary>
/// A sofa's trigger: above is true while the cat is over it, and colCast is the collider of the
/// sofa it was last over.
/// </summary>
public class AboveSofa : MonoBehaviour
{
	public static bool above;
	public static Collider colCast;

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
		{
			above = true;
			colCast = GetComponent<Collider>();
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.tag == "Player")
			above = false;
	}
}
