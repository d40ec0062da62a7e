using UnityEngine;

/// <summary>
/// Holds the animator for the death animation.
/// </summary>
public class DeathScript : MonoBehaviour {
	public GameObject CatPaws;
	Animator Anima;

	public MainCatScript MyCat;
	// Use this for initialization
	void Start () {
		Anima = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {


	
	}
}
