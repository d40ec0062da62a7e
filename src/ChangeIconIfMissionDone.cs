/*
 * Swaps the mission-not-done icon for the done icon when gamecontroller raises OnMissionComplete,
 * and unsubscribes on destroy so the static event keeps no reference to this destroyed component.
 */
using UnityEngine;

public class ChangeIconIfMissionDone : MonoBehaviour {
	public UISprite missionDone;  
	public UISprite missionNotDone; 

	// Use this for initialization
	void Start () {                                                 
		missionDone.enabled = false;     
		missionNotDone.enabled = true;   
		gamecontroller.OnMissionComplete += MissionComplete;   
	}
	
	void OnDestroy(){	                                     
		gamecontroller.OnMissionComplete -= MissionComplete; 
	}
	
	void MissionComplete()	                                 
	{
		missionDone.enabled = true;                          
		missionNotDone.enabled = false;                      
	}
}
