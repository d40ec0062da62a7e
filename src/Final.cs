/*
 * On a first run this hides Obj until the Player enters the trigger, then shows Obj, hides itself
 * and stores TutorialDone as 1 so later runs start with it hidden.
 */
using UnityEngine;

public class Final : MonoBehaviour {

	public gamecontroller gm;
	public GameObject Obj;
	public bool finish;

	void Start () {
		if(PlayerPrefs.GetInt("TutorialDone", 0) == 1)
		{
			gameObject.SetActive(false);
		}
		else
		{
		Obj.SetActive (false);
		}
	}
	
	void OnTriggerEnter(Collider col){
		if(col.tag=="Player")
		{
			if(Obj)
			{
				Obj.SetActive(true);
			}
			gameObject.SetActive(false);
		PlayerPrefs.SetInt ("TutorialDone", 1);
		}
	}

}
