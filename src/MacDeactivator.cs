/*
 * On enable and again every frame, hides this object's UISprite and disables its Collider; if
 * there is no UISprite, the whole object is deactivated instead.
 */
using UnityEngine;

public class MacDeactivator : MonoBehaviour {
	
	void OnEnable () {
		if (GetComponent<UISprite>()==null){
		this.gameObject.SetActive(false);
		return;
		}
		GetComponent<UISprite>().enabled = false;
		GetComponent<Collider>().enabled = false;
		}
	

	void Update () {
		if (GetComponent<UISprite>()==null){
			this.gameObject.SetActive(false);
			return;
		}
		GetComponent<UISprite>().enabled = false;
		GetComponent<Collider>().enabled = false;
	}
}
