/*
 * Moves the owner with a NavMeshAgent between randomly picked objects tagged wayspot, sometimes
 * pausing with the idle animation. While the static breackVAZA flag is set (item sets it for a
 * VAZA), the owner follows the Player object instead and holds the static Krick flag true for
 * krickTimer seconds, which switchtarget reads to wake the dog. Start must run first because it
 * fills Spots, curSpot, the agent and the Animator that Update uses, and it publishes itself in
 * instance.
 */
using UnityEngine;

public class Hozyain : MonoBehaviour
{

    private UnityEngine.AI.NavMeshAgent NMAgent;
    public GameObject[] Spots;
    public UnityEngine.AI.NavMeshAgent NMA;
    private Transform curSpot;
    private float distanceToSpot;
    public float Timer;
    private bool onIdle;
    public static bool Krick = false;
    public string[] HozyainSounds = new [] { "1kittykitty", "2myslippers", "3ohmy", "4thiscouch", "5mylittle", "6bad" };
    public bool[] HozyainSoundsFlags = new bool[6];

    public GameObject cat;
    private float distanceToCat;
    private gamecontroller GCS;

    public static bool breackVAZA;
    Animator ANIMAT;

    int chanse = 60;
    float timeWaiting = 6.0f;

    public float krickTimer=5;
    public static Hozyain instance;
    void Start()
    {
        instance = this;
        // Every 7 s, starting 10 s in, CheckGround pins the first child's height to 0.05.
        InvokeRepeating("CheckGround", 10f, 7f);
        Spots = GameObject.FindGameObjectsWithTag("wayspot");
        NMA = gameObject.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
        // Needs at least one wayspot; Random.Range on ints excludes the upper bound, so any index
        // drawn is valid.
        curSpot = Spots[Random.Range(0, Spots.Length)].transform;
        Timer = timeWaiting;
        cat = GameObject.FindGameObjectWithTag("Player");
        GCS = GameObject.FindGameObjectWithTag("gameControl").GetComponent<gamecontroller>();
        breackVAZA = false;
        ANIMAT = gameObject.GetComponentInChildren<Animator>();
        // Values 91 to 99 pass, a 9 in 100 chance of the first sound at start.
        if(Random.Range(0,100)>90)
            SoundPlayer.Instance.Play(HozyainSounds[0]);
    }

    public void hozyainInit()
    {
        
        if (!gamecontroller.Instance.currentMission.HasHosyain)
        {
            gameObject.SetActive(false);
        }
    }
        void CheckGround()
        {
            Transform model = transform.GetChild(0).transform;
            model.position = new Vector3(model.position.x, 0.05f, model.position.z);
        }
    void Update()
    {
        // Roughly a 2 percent roll per frame, and only while flag 4 is set, which the play then
        // clears.
        if(Random.Range(0f,100f)>98f && HozyainSoundsFlags[4])
        {SoundPlayer.Instance.Play(HozyainSounds[4]);
            HozyainSoundsFlags[4] = false;}
        distanceToSpot = Vector3.Distance(transform.position, curSpot.position);
        if (breackVAZA)//если кот  шайтанил
        {
            Following();
            if( krickTimer > 0)
            {
                krickTimer -= Time.deltaTime;
                Krick = true;
            }
            else
            {
                Krick = false;
                breackVAZA = false;
            }
        }
        else//он перемещается по квартире, потом решает постоять(idle) 
        {
            Krick = false;
            // Reset on every calm frame so each new breackVAZA gives a full 5 s of Krick.
            krickTimer = 5;
            if (distanceToSpot < 1f) //если он приблизился к месту назначения
            {
                if (Random.Range(0, 100) <= chanse) //случайно узнает, нужно ли ему делать idle
                {
                    onIdle = true;
                }
                else if (onIdle) //если все таки нужно, то он стоит определенное время
                {
                    // Timer falls only on frames whose roll misses chanse, about 39 in 100 since
                    // ints 0 to 99 are drawn, so the 6 s wait lasts near 15 s of real time.
                    if (Timer > 0f)
                    {
                        Timer -= Time.deltaTime;
                        ANIMAT.SetBool("idle", true);
                    }
                    else
                    {
                        onIdle = false;
                        curSpot = Spots[Random.Range(0, Spots.Length)].transform; //ищет новую цель для перемещения
                        Timer = timeWaiting;
                    }
                }
                else
                {

                }
            }
            else
            {
                NMA.SetDestination(curSpot.position);
                ANIMAT.SetBool("idle", false);
            }
        }
    }

    void Following()
    { 
        // While angry the owner walks after the cat.
        NMA.SetDestination(cat.transform.position);
        ANIMAT.SetBool("idle", false);
    }

    
    /// <summary>
    /// Takes 3 points, clamped at zero: 7 becomes 4, 2 becomes 0.
    /// </summary>
    public void Pizdit()
    {
        if (GCS.score_count > 0)
        {
            if (GCS.score_count < 3)
            {
                GCS.score_count = 0;
            }
            else
            {
                GCS.score_count = GCS.score_count - 3;
            }
        }

    }
    void PlayOneTime(int i)
    {
        if (HozyainSoundsFlags[i])
        {
            SoundPlayer.Instance.Play(HozyainSounds[i]);
            HozyainSoundsFlags[i] = false;
        }
    }
}
