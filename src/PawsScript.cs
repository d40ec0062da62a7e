using UnityEngine;

public class PawsScript : MonoBehaviour {
	Animator Scratching;
	public ScratchClawsScript Scratch;
	public AudioSource ScratchAudio;
	// Use this for initialization
	void Start () {
	
		Scratching = GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {
	

		// Copies forPaws into the animator each frame, so the animation follows it without delay.
		if (Scratch.forPaws)
			Scratching.SetBool ("Scratch", true);
		else
			Scratching.SetBool ("Scratch", false);
	
	}


	/// <summary>
	/// Called from an animation event so the sound matches the scratch frame.
	/// </summary>
	public void ScratchEvent(){

		ScratchAudio.Play ();

	}

}
