/*
 * Each frame, hides the ads object once the noads purchase is owned and shows it otherwise,
 * including while Shop has no instance.
 */
using UnityEngine;


public class check_ads : MonoBehaviour {
	public GameObject ads;


	// Update is called once per frame
	void Update () {
		if (Shop.Instance != null && Shop.Instance.isInnAppBought ("noads"))
			CloseBtn ();
		else
			OpenBtn ();
	}

	void CloseBtn(){
		ads.SetActive (false);
	}

	void OpenBtn(){
		ads.SetActive (true);
	}
}
