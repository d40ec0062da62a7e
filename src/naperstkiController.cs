/*
 * Runs a shell game. StartNaperstki resets the cups and shows the ball under a random cup, then
 * plays the shuffle animation for 3 to 7 seconds. After that the player may click one cup, and a
 * roll against chanceToWin, not the cup clicked, decides between Win and Lose, each shown 0.8
 * seconds later. isAllowToChooseNaperstock gates clicks between these steps.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class naperstkiController : MonoBehaviour
{
	public static naperstkiController instance;

	public Camera camera;
	public AudioSource music;
	public Animator naperstkiAnim;

	public GameObject[] naperstki;
	public GameObject startMissionArea;
	public GameObject naperstkiCat;
	public GameObject ball;

	public GameObject naperstkiUI;
	public GameObject winPanel;
	public GameObject losePanel;

	/// <summary>
	/// This is true only from the end of MagicMixing until the first valid cup click. Init clears
	/// it.
	/// </summary>
	private bool isAllowToChooseNaperstock = false;

	/// <summary>
	/// The roll is an integer from 0 to 99, so a value of 30 wins on rolls 0 to 29. A value of 0
	/// never wins, and 100 always does.
	/// </summary>
	[Range (0, 100)]
	public int chanceToWin;

	/// <summary>
	/// Init restores this local y on every cup and keeps each cup's x and z.
	/// </summary>
	private float startY = 0.168f;

	void Awake ()
	{
		if (instance == null) {
			instance = this;
		}
	}

	void Start ()
	{
		music.Stop ();
		HideUI ();
		Init ();
	}

	/// <summary>
	/// Init runs before the camera and animator are enabled, so each round starts from the reset
	/// layout.
	/// </summary>
	public void StartNaperstki ()
	{
		Init ();
		music.Play ();
		camera.enabled = true;
		startMissionArea.SetActive (false);
		naperstkiAnim.enabled = true;
		StartCoroutine (MagicMixing ());
	}

	IEnumerator MagicMixing ()
	{
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
		// The integer Range excludes its upper bound, so any cup index can be picked.
		int randNaperstokIndex = UnityEngine.Random.Range (0, naperstki.Length);
		Debug.Log (randNaperstokIndex + " INDEX");
		ball.SetActive (true);
		Transform naperstok = naperstki [randNaperstokIndex].transform;
		ball.transform.position = naperstok.position;
		// The animator is disabled while the cup is lifted by hand for two seconds and then
		// lowered again.
		naperstkiAnim.enabled = false;
		naperstok.position = new Vector3 (naperstok.position.x, naperstok.position.y + 0.05f, naperstok.position.z);
		yield return new WaitForSeconds (2f);
		naperstok.position = new Vector3 (naperstok.position.x, naperstok.position.y - 0.05f, naperstok.position.z);
		yield return new WaitForSeconds (1f);
		naperstkiAnim.enabled = true;
		ball.SetActive (false);
		naperstkiCat.SetActive (true);
		naperstkiAnim.SetBool ("shuffle", true);
		// The shuffle lasts a random 3 to 7 seconds.
		yield return new WaitForSeconds (UnityEngine.Random.Range (3f, 7f));
		naperstkiAnim.SetBool ("shuffle", false);
		// After the shuffle flag is cleared, the wait covers the current state's length plus 0.77
		// seconds before cups can be chosen and the cursor is freed.
		yield return new WaitForSeconds (naperstkiAnim.GetCurrentAnimatorStateInfo (0).length + 0.77f);
		naperstkiCat.SetActive (false);
		isAllowToChooseNaperstock = true;
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None; 
	}

	public void Init ()
	{
		ball.SetActive (false);
		naperstkiCat.SetActive (false);
		isAllowToChooseNaperstock = false;

		foreach (GameObject naperstok in naperstki) {
			naperstok.transform.localPosition = new Vector3 (naperstok.transform.localPosition.x, startY, naperstok.transform.localPosition.z);
		}
		naperstkiAnim.enabled = true;
		naperstkiAnim.SetBool ("shuffle", false);
	}

	/// <summary>
	/// The cups are not reset here. The next StartNaperstki calls Init.
	/// </summary>
	public void Restart ()
	{
		HideUI ();
		minigameController.instance.ShowMinigameMenu ();
	}

	public void ReturnToMainGame ()
	{
		Init ();
		HideUI ();
		minigameController.instance.ActionWithFading (minigameController.instance.Exit, 1f);
	}

	private void HideUI ()
	{
		music.Stop ();
		winPanel.SetActive (false);
		losePanel.SetActive (false);
		camera.enabled = false;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0) && isAllowToChooseNaperstock) {
			RaycastHit hit;
			Ray ray = camera.ScreenPointToRay (Input.mousePosition);
			// Only a hit within 50 units on a collider tagged "naperstok" counts as a choice.
			if (Physics.Raycast (ray, out hit, 50f) && hit.collider.tag == "naperstok") {
				naperstkiAnim.enabled = false;
				Transform naperstok = hit.collider.gameObject.transform;
				// The position is saved before the lift, so a win places the ball where the cup
				// rested.
				Vector3 originalPos = naperstok.position;
				SoundPlayer.Instance.PlayClick ();
				naperstok.position = new Vector3 (naperstok.position.x, naperstok.position.y + 0.05f, naperstok.position.z);
				// Clearing the flag ignores further clicks until the next round.
				isAllowToChooseNaperstock = false;

				int random = UnityEngine.Random.Range (0, 100);
				if (random < chanceToWin) {
					ball.SetActive (true);
					ball.transform.position = originalPos;
					// Win and Lose are invoked by name after 0.8 seconds, so the lifted cup shows
					// first.
					Invoke ("Win", 0.8f);
				} else {
					Invoke ("Lose", 0.8f);
				}
			}
		}
	}

	public void Win ()
	{
		winPanel.SetActive (true);
		minigameController.instance.getReward ();
		AnalytiAll.EventManager.LogEvent ("Nasperstki Win");
	}

	public void Lose ()
	{
		losePanel.SetActive (true);
		AnalytiAll.EventManager.LogEvent ("Nasperstki Lose");
		AMEvents.Ad.Interstitial.Show();
	}
}
