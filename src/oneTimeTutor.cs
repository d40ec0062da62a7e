using UnityEngine;

public class oneTimeTutor : MonoBehaviour
{
	public string key;

	public KeyCode keyKode;

	private int timeShow = 5;

	private float shown;

	private void Start()
	{
		// Each hint shows once per player: one already seen is hidden at once.
		if (PlayerPrefs.GetInt(this.key, 0) == 1)
		{
			base.gameObject.SetActive(false);
			return;
		}
		Prefs.Save(this.key, 1);
	}

	private void Update()
	{
		// Shows for timeShow seconds, or until its key is pressed.
		this.shown += Time.deltaTime;
		if (this.shown >= this.timeShow || Input.GetKeyDown(this.keyKode))
		{
			base.gameObject.SetActive(false);
		}
	}
}
