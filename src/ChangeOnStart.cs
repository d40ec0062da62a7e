/*
 * Switches this window from its start layout to the in-game layout: the progress bar, percents and
 * cross appear, Play hides and the texture changes.
 */
using UnityEngine;

public class ChangeOnStart : MonoBehaviour {
	public UIPanel scrollView;
	public GameObject ProgressBar;
	public GameObject Percents;
	public GameObject Cross;
	public GameObject Play;
	public Texture startWindow;
	public Texture gameWindow;
	// Use this for initialization
	void Start () {
	}
	
	public void InGame(){
		// The bottom anchor is shifted by -90 on every call, so two calls shift it by -180.
		scrollView.bottomAnchor.absolute = scrollView.bottomAnchor.absolute - 90;
		ProgressBar.SetActive(true);
		Percents.SetActive(true);
		Cross.SetActive(true);
		gameObject.GetComponent<UITexture>().mainTexture = gameWindow;
		Play.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
	}
}
