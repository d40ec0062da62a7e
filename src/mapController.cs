/*
 * Shows which map levels are open, reading the highest opened level from PlayerPrefs each time the
 * object is enabled. OpenLevel toggles the lock overlay and frame for levels 2 and 3. It also
 * stops the alpha tween on the frames of open levels. Reaching level 3 raises the static
 * OnAllLevelsUnlocked.
 */
using System;
using UnityEngine;

public class mapController : MonoBehaviour
{

	public static Action OnAllLevelsUnlocked = () =>
	{
	};

	static Action OnUnlockLevels = () =>
	{
	};


	public GameObject lvl2Locked, lvl3Locked, lvl1Ramka, lvl2Ramka, lvl3Ramka;



	// Use this for initialization
	void OnEnable()
	{
		InitLevels();
		Subscribe();
	}


	void Start()
	{
		
	}

	void Update()
	{
		// Reads PlayerPrefs and logs on every frame.
		Debug.Log(PlayerPrefs.GetInt("opened_level", 1).ToString() + " OPENED LEVEL");
	}


	void InitLevels()
	{
		// A missing key counts as level 1, so only the first level shows as open.
		OpenLevel(PlayerPrefs.GetInt("opened_level", 1));
	}
	void OpenLevel(int level)
	{
		Debug.LogError("INIT LEEVELS " + level);
		switch (level)
		{
			case 1:
				lvl2Locked.SetActive(true);
				lvl2Ramka.SetActive(false);

				lvl3Locked.SetActive(true);
				lvl3Ramka.SetActive(false);
				break;
			case 2:
				lvl2Locked.SetActive(false);
				lvl2Ramka.SetActive(true);

				lvl3Locked.SetActive(true);
				lvl3Ramka.SetActive(false);
				// Stopping the tween and setting alpha to 1 leaves the level 1 frame fully opaque
				// instead of pulsing.
				lvl1Ramka.GetComponent<TweenAlpha>().enabled = false;
				lvl1Ramka.GetComponent<UITexture>().alpha = 1;
				break;
			case 3:
				lvl3Locked.SetActive(false);
				lvl3Ramka.SetActive(true);
				lvl2Locked.SetActive(false);
				lvl2Ramka.SetActive(true);
				lvl1Ramka.GetComponent<TweenAlpha>().enabled = false;
				lvl1Ramka.GetComponent<UITexture>().alpha = 1;
				lvl2Ramka.GetComponent<TweenAlpha>().enabled = false;
				lvl2Ramka.GetComponent<UITexture>().alpha = 1;
				OnAllLevelsUnlocked();
				break;
			// Any value other than 1, 2 or 3, such as 0 or 4, shows every level open but does not
			// raise OnAllLevelsUnlocked.
			default:
				lvl2Locked.SetActive(false);
				lvl2Ramka.SetActive(true);

				lvl1Ramka.GetComponent<TweenAlpha>().enabled = false;
				lvl1Ramka.GetComponent<UITexture>().alpha = 1;
				lvl3Locked.SetActive(false);
				lvl3Ramka.SetActive(true);
				lvl2Ramka.GetComponent<TweenAlpha>().enabled = false;
				lvl2Ramka.GetComponent<UITexture>().alpha = 1;
				break;
		}
	}

	void openAllLevels()
	{
		// Goes through case 3, so OnAllLevelsUnlocked fires as well.
		OpenLevel(3);
	}


	#region subscribtions

	void Subscribe()
	{
	}

	void Unsubscribe()
	{
	}

	private void OnDisable()
	{
		Unsubscribe();
	}
	#endregion
}
