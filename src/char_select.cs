/*
 * Fills the character-select screen from stored preferences keyed by the saved name, and saves the
 * chosen cat, cloak and hat before going back to the main menu. On enable, the integer stored
 * under the name key is shown in fish_count and, divided by a target chosen from the opened-cat
 * count, sets the progress bar fill.
 */
using UnityEngine;

public class char_select : MonoBehaviour {
	public menucontrol menuContr;
	public UILabel name;
	public UILabel fish_count;
	public UISprite progress;
	float final_value;
	float current_value;

	void OnEnable (){
	    name.text = PlayerPrefsHelper.GetString("Name", string.Empty);
		name.transform.parent.gameObject.SetActive(false);
		// The key here is the saved name itself, with no suffix, unlike the opened-cat key below.
		fish_count.text = PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name", string.Empty),0).ToString();
		progress.fillAmount = 0;
		final_value = 0;
		// Target by opened-cat count: 1–7 map to 9, 19 … 69, and 8 or more map to 99; with none
		// the bar stays empty.
		if (PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",string.Empty)+ "_opened_cat", 0) == 1){
			final_value = 9;
		}
		if (PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",string.Empty)+ "_opened_cat", 0) == 2){
			final_value = 19;
		}
		if (PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",string.Empty)+ "_opened_cat", 0) == 3){
			final_value = 29;
		}
		if (PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",string.Empty)+ "_opened_cat", 0) == 4){
			final_value = 39;
		}
		if (PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",string.Empty)+ "_opened_cat", 0) == 5){
			final_value = 49;
		}
		if (PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",string.Empty)+ "_opened_cat", 0) == 6){
			final_value = 59;
		}
		if (PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",string.Empty)+ "_opened_cat", 0) == 7){
			final_value = 69;
		}
		if (PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",string.Empty)+ "_opened_cat", 0) == 8){
			final_value = 99;
		}
		if (PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",string.Empty)+ "_opened_cat", 0) >= 9){
			final_value = 99;
		}
		// This is the same integer shown in fish_count; for example, 38 with five opened cats
		// gives a fill of 38/49, about 0.78.
		current_value = PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name", string.Empty),0);
		
		// The guard avoids dividing by zero when no cats are opened, so the fill stays at the 0
		// set above.
		if (final_value > 0)
			progress.fillAmount = current_value/final_value;
	}

	
	public void SelectCat (){

		PlayerPrefsHelper.SetInt("Selected", Cats3DMove.Instance.GetCurrent ());
		PlayerPrefs.SetInt("CurrentCloak", DressScript.currentCloak);
		PlayerPrefs.SetInt("CurrentHat", DressScript.currentHat);
		menuContr.BackToMain ();
	}
}
