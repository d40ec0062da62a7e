/*
 * Shows this previous arrow only when there is a previous item: Cats3DMove.HasPrev decides in the
 * Cats state, and DressScript.HasPrev decides in the dress states. The sprite and collider are
 * toggled together, so a hidden arrow can't be clicked.
 */
using UnityEngine;

public class CheckPrev : MonoBehaviour {
	UISprite spr;
	BoxCollider col;
	
	// Use this for initialization
	void Start () {
		spr = gameObject.GetComponent<UISprite> ();
		col = gameObject.GetComponent<BoxCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		if (DressScript.instance.dressMenuState == DressScript.DressMenuState.Cats) {
			if (Cats3DMove.Instance.HasPrev ()) {
				spr.enabled = true;
				col.enabled = true;
			}
			else {
				spr.enabled = false;
				col.enabled = false;
			}
		}
		else if (DressScript.instance.HasPrev ()) {
			spr.enabled = true;
			col.enabled = true;
		}
		else {
			spr.enabled = false;
			col.enabled = false;
		}
	}
}
