using UnityEngine;

public class ControlShopButton : MonoBehaviour {
	UISprite spr;
	BoxCollider col;
	// Use this for initialization
	void Start () {
	
		spr = gameObject.GetComponent<UISprite>();
		col = gameObject.GetComponent<BoxCollider>();

		// Checked only at Start. When Shop.isPaid is set, the button is hidden and no longer
		// clickable.
		if (Shop.isPaid == true) {
			spr.enabled = false;
			col.enabled = false;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
