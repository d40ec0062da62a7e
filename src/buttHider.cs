/*
 * Hides a button on wake and shows it on any frame where the internet check and the store both
 * report ready.
 */
using UnityEngine;

public class buttHider : MonoBehaviour {
	public GameObject butt;
	void Awake () {
		butt.SetActive (false);
	}

	private void HandleAction(bool inited)
	{
		if(inited)
		{
			butt.SetActive (true);
		}
	}
	void Update () {
		if (InternetCon.Instance.InternetAviablee && PELLATORStoreManager.Instance.inited) {
			butt.SetActive (true);
		}
	}
}
