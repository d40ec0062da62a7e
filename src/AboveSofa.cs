using UnityEngine;

/// <summary>
/// Whether the cat is over a sofa it can scratch, and that sofa's collider.
/// </summary>
public class AboveSofa : MonoBehaviour
{
	public static bool above;
	public static Collider colCast;
}
