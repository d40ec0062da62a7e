using UnityEngine;

public class closeOnGame : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Hidden once the current level is above 0.
		if (gamecontroller.Instance.CurrentLevel > 0) {
			gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Loads the menu and asks it to open on cat selection.
	/// </summary>
	public void SkipTutor(){
		CustomLevelLoader.LoadLevel ("menu");
		menucontrol.NextLevel = menucontrol.next_menu.selectCats;
	}
}
