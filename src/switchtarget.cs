/*
 * Runs the dog's sleep and chase cycle by setting enemy.target, Animator flags and the zzz marker.
 * The player staying in or leaving this trigger starts a 7 s timer and turns the collider off;
 * when timer reaches 5 the target goes back to home and an exits counter is saved, and the
 * collider returns at 0. Hozyain.Krick wakes the dog toward the player whenever timer is out,
 * OnSvistok sends it to a house picked by potentScript, and reaching home or a target tagged home
 * puts it to sleep.
 */
using UnityEngine;

public class switchtarget : MonoBehaviour {

	public enemy en;
	public GameObject home;
	public Transform fearHouses;

	private float timer;
	/// <summary>
	/// After contact_enemy reports an attack this stays at 1.5 s and then counts down, and trigger
	/// chases are ignored until it reaches 0.
	/// </summary>
	private float afterAttackTimer;
    public Animator anim;
    float minDistanceToReach=0.4f;
    public GameObject zzz;

    private bool once;
	private bool inHome = false;
	private bool avterSvostok = false;

    public DogStates State;
    public enum DogStates
    {
        sleep,
        findCat,
        fight,
        findHome
    }

    public GameObject wakedup, sleeping, svistok;
    public static switchtarget Instance;
	void Start()
    {
        State = DogStates.sleep;
        anim.SetBool("Sleeping", true);
        Instance = this;
		if (home == null && en.fearHouses)
			home = en.fearHouses;
	}

	void OnTriggerStay(Collider col)
    {
			Attack (col);
	}

	void OnTriggerExit(Collider col)
    {
		Attack (col);
	}

	void Attack(Collider col)
    {
		if (afterAttackTimer <= 0 && col.tag == "Player")
        {
			en.target = col.gameObject;
			// With the switch at 5, the dog chases for 2 s before heading home.
			timer = 7;
			GetComponent<Collider> ().enabled = false;
			inHome = true;
            State = DogStates.findCat;
		}
	}
	void Update ()
    {
        if (contact_enemy.Instance)
        {
            if (contact_enemy.Instance.attacked)
            {
                afterAttackTimer = 1.5f;
            }
            if (afterAttackTimer > 0)
            {
                afterAttackTimer -= Time.deltaTime;
            }
        }

        // A shout wakes the dog unless a chase is still timed.
        if (Hozyain.Krick && timer <= 0)//криксвист криксвист
        {
            en.navMeshAgent.SetDestination(en.player.transform.position);
            en.target = en.player;

            anim.SetBool("Sleeping", false);
            anim.SetBool("Running", true);
            zzz.SetActive(false);

            if (wakedup)
                wakedup.SetActive(true);
            if (sleeping)
                sleeping.SetActive(false);
            if (svistok)
                svistok.SetActive(true);

            State = DogStates.findCat;
        }
        else
        {
            // This needs x and z equal to home's exactly; the distance check below also covers
            // targets tagged home within 0.4 units.
            if (transform.position.x == home.transform.position.x) //если собака достигла дома, то засыпает она
            {
                if (transform.position.z == home.transform.position.z)
                {
                    anim.SetBool("Sleeping", true);
                    anim.SetBool("Running", false);
                    zzz.SetActive(true);

                    avterSvostok = false;
                    State = DogStates.sleep;
                }
            }
            if (Vector3.Distance(transform.position, en.target.transform.position) < minDistanceToReach) // разделение по сну 2 и 3 
            {
                if (en.target.tag == "home")  //третий сон
                {
                    anim.SetBool("Sleeping", true);
                    anim.SetBool("Running", false);
                    zzz.SetActive(true);

                    avterSvostok = false;
                    timer = 0;
                    State = DogStates.sleep;
                }
            }
            else //второй сон
            {
                // A sleeping dog stays asleep here until Krick or Attack sets a chase state.
                if (State != DogStates.sleep)
                {
                    State = DogStates.findCat;
                    anim.SetBool("Sleeping", false);
                    anim.SetBool("Running", true);
                    zzz.SetActive(false);
                }
            }
        }

		if (timer > 0)
			timer -= Time.deltaTime;
		// Clearing inHome lets the switch home and the counter bump happen once per chase.
		if (timer <= 5 && inHome)
        {
			en.target = home;
			inHome = false;
            PlayerPrefsHelper.SetInt(PlayerPrefsHelper.GetString("Name", string.Empty) + "_exits",
                                     PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name", string.Empty) + "_exits", 0) + 1);
        }
		if (timer <= 0)
			GetComponent<Collider> ().enabled = true;
	}

	/// <summary>
	/// Timer 5 holds off both Krick waking the dog and the collider re-enable for 5 s.
	/// </summary>
	public void Sleep()
    {
        timer = 5;
    }

	public void OnSvistok()
	{
		// avterSvostok allows one whistle until the dog next falls asleep, which clears it.
		if(avterSvostok==false)
			{
			SoundPlayer.Instance.Play("4whistle1");
			Invoke ("PlaySound",1.6f);
			  avterSvostok =true;
			  
			  Transform[] houses = potentScript.GetChildren (fearHouses);
			  Transform farHouse = potentScript.GetFarElement (houses,gameObject);
			  en.target = farHouse.gameObject;
			 // Clearing inHome stops the chase timer from pulling the target back to home.
			 inHome = false;
			  
			  gamecontroller.Instance.SvistPartSpawn ();
			}
	}

	public void SetDestination(GameObject target)
	{
		en.target = target;
	}

	private void PlaySound()
	{
		SoundPlayer.Instance.Play("5dog");

	}

}
