using UnityEngine;

/// <summary>
/// Plays the cat's pee and furniture-scratch animations.
/// </summary>
public class animation_script : MonoBehaviour
{
	public static animation_script Instance;

	Animator anim;

	void Awake()
	{
		Instance = this;
		anim = GetComponent<Animator>();
	}

	public void Ssat()
	{
		anim.SetTrigger("Ssat");
	}

	public void DratMebel()
	{
		anim.SetTrigger("DratMebel");
	}
}
