/*
 * Each frame, shows either the buy button or the play button for the carousel's current cat and
 * fills the price label. Return opens the buy confirmation or starts play, whichever button is
 * active. Cat 0 is only playable when its current cloak and hat are also open; otherwise the price
 * of the locked item is shown.
 */
using UnityEngine;

public class CheckBuy : MonoBehaviour 
{
	public GameObject buyButton;
	public GameObject playButton;
	public GameObject dialogWindow;
	public static CheckBuy Instant;
	public UILabel PriceLabel;
	void Start()
	{
		Instant = this;
		CloseDialogWindow ();
	}
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Return)) {
			if (buyButton && buyButton.activeSelf) {
				OpenDialogWindow ();
			} else if (playButton && playButton.activeSelf) {
				menucontrol.Instance.SaveCat ();
				playButton.GetComponent<playClick> ().ClickSelectLevel ();
			}
		}
		if (Cats.Instance.isCatOpen (Cats3DMove.Instance.GetCurrent ())) {
			// Any owned cat other than index 0 is playable as is; only cat 0 depends on dress
			// items.
			if (Cats3DMove.Instance.current != 0) {
				playButton.SetActive (true);
				buyButton.SetActive (false);
				dialogWindow.SetActive (false);
				CDebug.Log ("Current cat is open");
			} else if (DressScript.instance.isCurrentCloakOpen () && DressScript.instance.isCurrentHatOpen ()) {
				playButton.SetActive (true);
				buyButton.SetActive (false);
				dialogWindow.SetActive (false);
				CDebug.Log ("Current is open");
			} else {
				playButton.SetActive (false);
				buyButton.SetActive (true);
				if (PriceLabel) {
					int price;
					// When both the hat and the cloak are locked, the hat's price is the one
					// shown.
					if (!DressScript.instance.isCurrentHatOpen ())
						price = DressScript.instance.HatsDress [DressScript.currentHat].GetPrice ();
					else
						price = DressScript.instance.CloaksDress [DressScript.currentCloak].GetPrice ();
					PriceLabel.text = price.ToString ();
				}
				CDebug.Log ("Current is close");
			}
		} else {
				playButton.SetActive (false);
				buyButton.SetActive (true);
			if (PriceLabel) {
				PriceLabel.text = Cats.Instance.cats [Cats3DMove.Instance.GetCurrent ()].price.ToString ();
			}
			CDebug.Log ("Current is close");
		}
	}
	public void OpenDialogWindow()
	{
		// The confirm window is for the cat while it is locked, otherwise for the dress item,
		// matching the price the label shows.
		if (!Cats.Instance.isCatOpen (Cats3DMove.Instance.GetCurrent ()))
			menucontrol.Instance.SetConfurmWindowCat ();
		else
			menucontrol.Instance.SetConfurmWindowDressItem ();
	}
	public void CloseDialogWindow()
	{
		dialogWindow.SetActive (false);
	}
}
