/*
 * Holds a reference to a UILabel and has no behaviour of its own.
 */
using UnityEngine;

public class name : MonoBehaviour
{
	public UILabel lb;
}
