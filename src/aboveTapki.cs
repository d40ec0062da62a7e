using UnityEngine;

/// <summary>
/// Whether the cat is over the owner's slippers.
/// </summary>
public class aboveTapki : MonoBehaviour
{
	public static bool isAboveTapki;
}
