/*
 * Steers the dog's NavMeshAgent to whatever target holds, starting at fearHouses when that is set;
 * switchtarget changes target. While the target is the player and within 0.67 units, it sets
 * contact and calls gamecontroller.Instance.Fight on each such frame.
 */
using UnityEngine;

public class enemy : MonoBehaviour {

    public GameObject fearHouses;
    public GameObject fearHousesPref1;
    public GameObject fearHousesPref2;
    public UnityEngine.AI.NavMeshAgent navMeshAgent;
	public GameObject target;
	public bool contact;
	public GameObject player;
    public switchtarget switchTarget;
    public static enemy Instance;
    public Animator anim;

    public DogStates State;
    public enum DogStates
    {
        sleep,
        findCat,
        fight,
        knockout,
        findHome
    }
    void Awake()
    {
        Instance = this;
    }
	void Start () 
	{
        if (navMeshAgent == null)
			navMeshAgent = gameObject.GetComponent <UnityEngine.AI.NavMeshAgent>();

		if (fearHouses)
			target = fearHouses;
	}

    /// <summary>
    /// Hides the dog when the current mission has none.
    /// </summary>
    public void enemyInit()
    {
        if (!gamecontroller.Instance.currentMission.HasDog)
        {
            gameObject.SetActive(false);
        }
    }
	void Update () 
	{ 
		if (player == null) //на случай если игрок зашел в другую хату 
			player = GameObject.FindGameObjectWithTag ("Player");

		// The destination is refreshed every frame so a moving target is tracked.
		navMeshAgent.destination = target.transform.position;
		if(Vector3.Distance(transform.position,player.transform.position)<=0.67f)
		{
			if (target == player) 
			{
				contact = true;
				gamecontroller.Instance.Fight();
			}
		}
	}

}
