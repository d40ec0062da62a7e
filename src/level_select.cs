/*
 * A static flag tracks whether the level select is enabled, and OpenLevel saves 1 under
 * "opened_level" plus the level.
 */
using UnityEngine;

public class level_select : MonoBehaviour {
	public UISprite[] level;
	public UITexture[] level_unl;

	public static bool inSelectLevel;
	void OnEnable(){
		inSelectLevel = true;
	}


void Update (){


}



void OnDisable(){
	inSelectLevel = false;
}
	// Use this for initialization
	void Start () {
	}
	
	public static void OpenLevel (string level){
		Prefs.Save ("opened_level"+level,1);
	}
	}
