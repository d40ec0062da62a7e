/*
 * Switches this furniture between its normal and damaged materials, and Start always resets it to
 * normal.
 */
using UnityEngine;

public class changeMaterial : MonoBehaviour {

	public Material normal;
	public Material podrano;

	public bool isPodrano;

	// Use this for initialization
	void Awake () {
	
	}
	

	void Start () {
		vilechitMebel();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void podratMebel()
	{
		isPodrano = true;
		Material[] mats = gameObject.GetComponent<MeshRenderer>().materials;
		for(int i = 0; i < mats.Length; i++)
		{
			Debug.Log(mats[i].name);
			// Only slots whose material name contains sofaNormal are swapped, and the array is
			// assigned back because Renderer.materials returns a copy.
			if(mats[i].name.Contains("sofaNormal"))
			{
				Debug.Log(mats[i].name);
				mats[i] = podrano;
			}
		}
		gameObject.GetComponent<MeshRenderer>().materials = mats;
	}

	public void vilechitMebel()
	{
		// Sets only the first material slot and leaves isPodrano unchanged.
		gameObject.GetComponent<Renderer>().material = normal;
	}
}
