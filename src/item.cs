/*
 * A pickup that acts once when the Player or an object tagged house enters its trigger. A VAZA
 * item sets Hozyain.breackVAZA, which starts the owner's chase, may play a sound and adds score in
 * an active mission; any other item adds a fish in an active mission. Each then raises OnBroke or
 * OnCollect, spawns particle, destroys itself and bumps a per-name counter through
 * PlayerPrefsHelper.
 */
using UnityEngine;
using System;

public class item : MonoBehaviour {
    
    /// <summary>
    /// Starting with empty delegates lets these be called when nobody has subscribed.
    /// </summary>
    public static Action OnBroke = delegate { };
    public static Action OnCollect = delegate { };

	public string[] HozyainSounds = new [] { "1kittykitty", "2myslippers", "3ohmy","6bad", "4thiscouch", "5mylittle"};
	public gamecontroller gc;
	public int score = 1;
    public bool VAZA;
    private bool grabbed;
	public GameObject particle;


	void Start () 
	{
		if (gc == null)
			gc = gamecontroller.Instance;
		if (AllMissions.isMissionActiveNow)
		{
		}
	}

	void OnTriggerEnter(Collider col) 
	{
		if(col.tag=="house") 
		{ 
			Debug.Log(name+" TAGGG");
			itemGrab();
		}
		if (col.tag=="Player") 
		{
			itemGrab(); 
		}
	}
	
	void itemGrab()
	{
        if (!grabbed)
        {
            if (VAZA)
            {
                Hozyain.breackVAZA = true;
                // krikbytime.KrikTime, shared by all items, allows at most one chance every 3 s;
                // the roll passes 1 time in 3 and picks index 1, 2 or 3 of this array.
                if (Time.time > krikbytime.KrikTime)
                {
                    if (UnityEngine.Random.Range(0, 3) == 1)
                    {
                        SoundPlayer.Instance.Play(HozyainSounds[UnityEngine.Random.Range(1,4)]);
                    }

                    krikbytime.KrikTime = Time.time + 3;
                }
                gamecontroller.Instance.brokeItem();
                if (AllMissions.isMissionActiveNow)
                {
                    gc.score_count += score;
                }
                Common();
            }
            else if(!VAZA)
            {
                if (AllMissions.isMissionActiveNow)
                {
                    Debug.Log("FISHSHS");
                    gc.fishes_count ++;
                }
                Common();
            }
                // Keys join the stored Name with a suffix: a Coin adds to _points, anything else
                // to _brokens.
                if (transform.name == "Coin")
                {
                    PlayerPrefsHelper.SetInt(PlayerPrefsHelper.GetString("Name", string.Empty) + "_points",
                                     PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",
                                                                                          string.Empty) + "_points", 0) + 1);
                }
                else
                {
                    PlayerPrefsHelper.SetInt(PlayerPrefsHelper.GetString("Name", string.Empty) + "_brokens",
                                     PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name",
                                                                                          string.Empty) + "_brokens", 0) + 1);
                }
            }
        
        }

        private void Common()
        {
            if (VAZA)
            {
                OnBroke();
            }
            else
            {
                OnCollect();
            }

            Instantiate(particle, transform.position, Quaternion.identity);
            Destroy(gameObject);
            // Destroy takes effect at frame end, so this flag blocks a second trigger in the same
            // frame.
            grabbed = true;
        }
}
