using UnityEngine;

/// <summary>
/// A level-select frame: it shows its level's number, and its lock until it is opened.
/// </summary>
public class Ramka : MonoBehaviour
{
	public Collider col;
	public GameObject lockIcon;
	public UILabel number;
	public int price;
	public bool isOpen;

	public void Open()
	{
		isOpen = true;
		lockIcon.SetActive(false);
	}

	public void SetLoc(int index)
	{
		number.text = (index + 1).ToString();
	}
}
