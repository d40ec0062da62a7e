/*
 * Picks between the buy button and a no-internet button each time this object is enabled, and
 * keeps the wait button's first child label showing the remaining energy time.
 */
using UnityEngine;

public class CheckInternet : MonoBehaviour 
{
	public GameObject buy;
	public GameObject noInternetBuy;
	public GameObject waitButton;
	public bool onlyWaitButton = false;
	// Use this for initialization
	void Start () 
	{
		
	}
	void OnEnable()
	{
        // With onlyWaitButton set, buy and noInternetBuy are left unchanged.
        if (!onlyWaitButton)
        {
            // buy shows only when there is a connection and the store has finished initialising.
            if (InternetCon.Instance.InternetAviablee
                && PELLATORStoreManager.Instance.inited)
            {
                buy.SetActive(true);
                noInternetBuy.SetActive(false);
            }
            else
            {
                buy.SetActive(false);
                noInternetBuy.SetActive(true);
            }
        }
	}

	// Update is called once per frame
	void Update () 
	{
		if (waitButton) {
			waitButton.transform.GetChild (0).gameObject.GetComponent<UILabel>().text = EnergyForGame.Inst.GetRemaningTime();
		}
	}
}
