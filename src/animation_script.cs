using UnityEngine;

/// <summary>
/// Plays the cat's pee and furniture-scratch animations.
/// </summary>
public class animation_script : MonoBehaviour
{
	public static animation_script Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Ssat()
	{
	}

	public void DratMebel()
	{
	}
}
