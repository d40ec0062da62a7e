using UnityEngine;

/// <summary>
/// A level-select frame.
/// </summary>
public class Ramka : MonoBehaviour
{
	public Collider col;
	public int price;
	public bool isOpen;

	public void Open()
	{
	}

	public void SetLoc(int index)
	{
	}
}
