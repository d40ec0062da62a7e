/*
 * Runs the player cat in a cat-fight minigame: an intro run started by a swipe or the W key, then
 * click and Space attacks against the EnemyCat, steady incoming damage, energy-limited claws, HUD
 * updates and the win or loss hand-off. Init must run before the fight, since it fetches the
 * Animator, loads stats through PlayerPrefsHelper and initialises the enemy. Update is the hub: it
 * polls mouse and touch swipes, moves the cat through three waypoint phases, and later enables
 * attacks once a delayed StartGetDamage sets isStart. Each attack deals damage at once and
 * schedules FightDelay and GetBackDamage after resentDelay, while EndGame checks vitality every
 * frame and schedules YouAreLoser or YouAreWiner.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainCatScript : MonoBehaviour
{

	/// <summary>
	/// A touch counts as a swipe only if it ends within maxSwipeTime (0.5 s) and travels more than
	/// minSwipeDist (50 px) from where it began.
	/// </summary>
	private Vector2 fingerStartPos = Vector2.zero;

	private float fingerStartTime;
	private float minSwipeDist = 50f;
	private float maxSwipeTime = 0.5f;
	private bool isSwipe;

	/// <summary>
	/// Mouse-drag state: a flag fires once the drag from the press point passes Sens (45 px) along
	/// either axis.
	/// </summary>
	private float startX;
	private float nowX;
	private float startY;
	private float nowY;
	private float difX;
	private float difY;
	private float Sens = 45;
	private bool calculate;

	/// <summary>
	/// Direction flags set by both detectors; mobU starts the intro run and mobD keeps the hint
	/// arrow hidden.
	/// </summary>
	private bool mobR = false, mobL = false, mobU = false, mobD = false;

    public GameObject Arrow;
    /// <summary>
    /// Counts frames, not seconds: the arrow appears after 100 frames and the count wraps at 10000.
    /// </summary>
    double arrowTimer;

    public EnemyCatIcon EnemyLivesIcon;

    public static MainCatScript instance;
    public EnemyCat Enemy;

    public float force;
	public float vitality;
	public float energy;

	public bool isStart;
	public bool isBidMade;

	/// <summary>
	/// Last hand used; ComboCount grows only when hands alternate.
	/// </summary>
	private bool Left;
	private bool Right;
	private int ComboCount;

	public float enemyLostLives;
	public float myLostLives;

	public bool isClawsPossible;
	public bool isClawsActive;

	public Button Claw;
	public Image ClawImage;
	public GameObject LeftHand;
	public GameObject LeftHandButton;
	public GameObject RightHand;
	public GameObject RightHandButton;
	public Color32 EnabledColor;
	public Color32 DisabledColor;
	public float energyRegen;

	public bool isFight;
	public float resentDelay;
	public float energyForClaw;
	public float forceWithClaws;
	public float forceWithOutClaws;

	public Transform FallDown;
	public Transform EndRun;
	public Transform Up;
	public float speedStandBy;
	public float speedRunning;

	/// <summary>
	/// Intro phases: reached FallDown, reached EndRun, reached Up.
	/// </summary>
	private bool fase1;
	private bool fase2;
	private bool fase3;

	public GameObject PussyPaws;

	public GameObject NextLvlButton;
	private bool isNext;

	public GameObject TrainingButton;

	public GameObject LivesIcon;

	public GameObject EnergyIcon;

	private float startVitality;
	private float startEnemyVitality;
	Animator Anim;

	public GameObject Yuppi;
	bool isYuppi;

	public GameObject cut;

	public bool death;

    public AudioSource MyAudio;
    public AudioSource PreFightMusic;
    public AudioSource FightMusic;
    public AudioSource AttackAudio;
    public AudioSource ClawsAudio;
    public AudioSource RunAudio;
    public AudioSource HissAudio;
    public AudioSource GongAudio;
    /// <summary>
    /// One-shot latches so each sound plays once per round; Init clears them.
    /// </summary>
    bool run;
    bool hiss;
    bool gong;

    public AudioSource WinMusicAudio;
    public AudioSource LossMusicAudio;
    bool lose;
    bool win;
    bool musicWin;

    bool end;

    public bool pause;

	public UILabel LiveValue;
	public UILabel LiveStartValue;
	public UILabel EnergyValue;
	public UILabel EnergyStartValue;
	public UILabel ForceStartValue;

    public GameObject PauseField;
    public GameObject SettingsPanel;

    public bool restart;

    /// <summary>
    /// Only the first instance becomes the singleton; later ones leave it unchanged.
    /// </summary>
    void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
	}

	public void Init()
	{
		isStart = false;
		isFight = false;
		end = false;

		run = false;
		hiss = false;
		gong = false;

        mobU = false;
        win = false;
        lose = false;
        death = false;
        musicWin = false;

        fase1 = false;
		fase2 = false;
		fase3 = false;

        Arrow.SetActive(false);


		PussyPaws.SetActive(false);

        cut.SetActive(false);

		LeftHandButton.SetActive(false);
		RightHandButton.SetActive(false);
		Claw.gameObject.SetActive(false);

		// The cat starts at FallDown, so phase 1 ends as soon as the run begins.
		gameObject.transform.position = FallDown.position;

		// Defaults apply when nothing is stored: force 5, vitality 30, energy 20.
		force = PlayerPrefsHelper.GetFloat("force", 5);
		vitality = PlayerPrefsHelper.GetFloat("vitality", 30);
		energy = PlayerPrefsHelper.GetFloat("energy", 20);


		startVitality = vitality;

		// Claws double the hit strength, e.g. force 5 gives 10 with claws.
		forceWithClaws = 2 * force;
		forceWithOutClaws = force;

		Anim = GetComponent<Animator>();

		// Player values are shown ×10, so vitality 30 reads " / 300"; the energy maximum of 20
		// matches the slider divisor in Update.
		LiveStartValue.text = " / " + ((int)(startVitality*10));
		EnergyStartValue.text = " / 20";

		ForceStartValue.text = "" + ((int)(force*10));

		// The enemy must be initialised before its starting vitality is read for the slider ratio.
		EnemyCat.instance.Init();

		startEnemyVitality = Enemy.enemyVitality;
		Value_Refresh();
        Value_start();
    }

	void Update()
	{
	    arrowTimer++;
        if (arrowTimer > 10000)
            arrowTimer = 0;
        if (arrowTimer > 100 && !mobD)
        {
            Arrow.SetActive(true);
        }

	    // Both detectors run every frame; on PC a left click both starts a drag and, during the
	    // fight, throws a left punch.
	    SwipeDetectPC();
	    SwipeDetectoriOS();
	    if (Input.GetKeyDown(KeyCode.W))
	    {
	        mobU = true;
	    }

        // The gong latch is set later in this same Update, so attacks are possible from the frame
        // after isStart turns true.
        if (isStart && gong && !end)
		{
			if(Input.GetMouseButtonDown(0))
			{
				LeftHandAtack();
			}
			else
			if(Input.GetMouseButtonDown(1))
			{
				RightHandAtack();
			}
			else
			if(Input.GetKeyDown(KeyCode.Space))
			{
				AtackClaw();
			}
		}

        // Intro sequence: each phase moves toward its waypoint until within 0.4 (0.2 for Up), then
        // the next phase takes over.
        if (mobU && NGameMenu.Instance.State != NGameMenu.NGameMenuState.Pause)
        {
            Arrow.SetActive(false);
            Anim.SetTrigger("Swipe");
            PreFightMusic.Stop();
            if(!FightMusic.isPlaying && !end)
                FightMusic.Play();
            MyAudio.Stop();
            if(!fase1)
	            Moving(FallDown, speedStandBy);
			if (Vector3.Distance(transform.position, FallDown.position) < 0.4f)
				fase1 = true;
			if (fase1 && !fase2)
			{
                Moving(EndRun, speedRunning);
				if (Vector3.Distance(transform.position, EndRun.position) < 0.4f)
				{
					fase2 = true;
					RunAudio.Stop();
				}
			}
			if (fase2)
			{
				Anim.SetBool("up", true);
				Moving(Up, speedStandBy);
				if (Vector3.Distance(transform.position, Up.position) < 0.2f)
				{
					fase3 = true;
				}
			}
			// Each frame this branch runs schedules another StartGetDamage two seconds later; that
			// method checks isStart and end itself.
			if (fase3 && Enemy.enemyVitality > 0 && vitality > 0)
			{
				Anim.SetBool("preFight", true);
				if(!end && !pause)
				{
                    if (isStart)
					{
					    LeftHand.SetActive(true);
						RightHand.SetActive(true);
						Claw.gameObject.SetActive(true);
						ClawImage.gameObject.SetActive (true);
						RightHandButton.gameObject.SetActive (true);
						LeftHandButton.gameObject.SetActive (true);
					}
					PussyPaws.SetActive(true);
					Invoke("StartGetDamage", 2);
				}
			}
	    }

		// Passive damage applies every frame outside an attack window, so its total depends on
		// frame rate.
		if(!isFight && isStart && Claw.enabled && Enemy.enemyVitality > 0 && !end)
		{
			GetSimpleDamage();
		}

		// Comparing colours first means the image and flag change only when energy crosses
		// energyForClaw.
		if(energy < energyForClaw && ClawImage.color != DisabledColor)
		{
			ClawImage.color = DisabledColor;
			isClawsPossible = false;
		}

		if(energy >= energyForClaw && ClawImage.color != EnabledColor)
		{
			ClawImage.color = EnabledColor;
			isClawsPossible = true;
		}

		// Active claws drain energyForClaw every frame and switch off once energy is 0 or less;
		// energy can dip below 0, e.g. 0.5 − 1 = −0.5.
		if(isClawsActive)
		{
			force = forceWithClaws;

			if(energy > 0)
			{
				energy -= energyForClaw;
			}
			else
			{
				isClawsActive = false;
				Anim.SetTrigger("ClawsOff");
			}
		}
		else
		{
			force = forceWithOutClaws;
		}

		// The isNext latch marks the enemy dead only once.
		if(Enemy != null && Enemy.enemyVitality <= 0 && isNext == false)
		{
			isNext = true;
            Enemy.death = true;
        }

		if(LivesIcon.GetComponent<UISlider>() != null)
			LivesIcon.GetComponent<UISlider>().value = vitality / startVitality;

		// Vitality shows ×10 and clamps at 0; energy shows raw, with its slider clamped at 0.
		int shownVitality = (int)(vitality*10);

		if (shownVitality > 0)
		{			
			LiveValue.text = "" + shownVitality;
		}
		else
		{			
			LiveValue.text = "" + 0;
		}

		if(energy < 0)
		{			
			EnergyIcon.GetComponent<UISlider>().value = 0;
		} 
		else 
		{
			EnergyIcon.GetComponent<UISlider>().value = energy / 20;
		}

        int shownEnergy = (int)energy;

		EnergyValue.text = "" + shownEnergy;

		// IsInvoking stops a second YuppiOff being queued while one is pending.
		if(isYuppi && !IsInvoking("YuppiOff"))
		{
			Invoke("YuppiOff",1);
		}

        if (fase1 && !fase2 && !run)
        {
            RunAudio.Play();
            run = true;
        }
		if (fase3 && !hiss) {
			HissAudio.Play ();
			hiss = true;
		}
        if (isStart && !gong)
        {
            GongAudio.Play();
            gong = true;
        }
        
        if(death == true && lose == false)
        {
            LossMusicAudio.Play();
            lose = true;
        }

        if (win == true && musicWin == false)
        {
            WinMusicAudio.Play();
            musicWin = true;
        }




		// Runs every frame as well, so the end check does not depend on an attack landing.
		EndGame();
	}

	/// <summary>
	/// Works only in the Normal menu state. Trace of alternating hands: L sets count 0, R sets 1, L
	/// sets 2, and GiveDamage then deals double damage and resets it. isFight pauses passive damage
	/// until FightDelay runs.
	/// </summary>
	public void LeftHandAtack()
	{
		if(NGameMenu.Instance.State == NGameMenu.NGameMenuState.Normal)
		{
			Anim.SetTrigger("LeftHand");

			isFight = true;
			Invoke("FightDelay", resentDelay);
			Invoke("GetBackDamage", resentDelay);
			if(Right)
			{
				Left = true;
				Right = false;
				ComboCount++;
			}	
			else
			{
				Left = true;
				Right = false;
				ComboCount = 0;
			}

			GiveDamage();
            AttackAudio.Play();
        }
	}

	public void RightHandAtack()
	{
		if(NGameMenu.Instance.State == NGameMenu.NGameMenuState.Normal)
		{
			Anim.SetTrigger("RightHand");

			isFight = true;
			Invoke("FightDelay", resentDelay);
			Invoke("GetBackDamage", resentDelay);
			if(Left)
			{
				Right = true;
				Left = false;
				ComboCount++;
			}		
			else
			{
				Right = true;
				Left = false;
				ComboCount = 0;
			}

			GiveDamage();
            AttackAudio.Play();
        }
	}

	/// <summary>
	/// Toggles claws only while energy allows them; switching off also needs isClawsPossible.
	/// </summary>
	public void AtackClaw()
	{
        if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Normal && isClawsPossible)
		{
            ClawsAudio.Play();
			if(isClawsActive)
			{
				Anim.SetTrigger("ClawsOff");
				isClawsActive = false;
			}
			else
			{
				Anim.SetTrigger("ClawsON");
				isClawsActive = true;
			}
		}       
	}
	
	/// <summary>
	/// Damage is half the current force: force 5 deals 2.5, a combo deals 5, and with claws (force
	/// 10) these become 5 and 10. A new combo cancels the pending YuppiOff so Update can queue a
	/// fresh one-second timer.
	/// </summary>
	void GiveDamage()
	{
		if(ComboCount > 1)
		{
			isYuppi = true;
			Yuppi.SetActive(true);
			CancelInvoke("YuppiOff");
			enemyLostLives = 2 * force * 0.5f;
			ComboCount = 0;
		}
		else
		{
			enemyLostLives = force * 0.5f;
		}

		if(Enemy)
		{
			Enemy.enemyVitality -= enemyLostLives;
		}

		Value_Refresh();
	}

	/// <summary>
	/// Random.Range(1,100) with ints returns 1–99, so the counter-hit lands on 44 of 99 values and
	/// costs enemyForce × 0.3 vitality.
	/// </summary>
	void GetBackDamage()
	{
		int RandomValue1 =  Random.Range(1,100);
		if (RandomValue1 < 45 &&end == false)
		{
			cut.SetActive(true);
			myLostLives = Enemy.enemyForce * 0.3f;
			vitality -= myLostLives;
			myLostLives = 0;
			EndGame();
		}
	}

	/// <summary>
	/// Ends the attack window so passive damage resumes, and hides the cut effect.
	/// </summary>
	void FightDelay()
	{
		if(isFight)
		{
			isFight = false;
			cut.SetActive(false);
		}
	}

	/// <summary>
	/// Costs enemyForce × 0.01 per call; Update calls it once per frame.
	/// </summary>
	void GetSimpleDamage()
	{
		
		myLostLives = Enemy.enemyForce * 0.01f;
		vitality -= myLostLives;
		myLostLives = 0;
		EndGame();	
    }

	/// <summary>
	/// Vitality is tested first, so if both sides reach 0 it is a loss. An enemy win counts here
	/// only when minigameController.isMinigame is set. Energy is saved in both cases, and the
	/// IsInvoking guards stop the every-frame calls from queuing the result more than once.
	/// </summary>
	void EndGame()
	{
		if(vitality <= 0 || (Enemy.enemyVitality <= 0 && minigameController.isMinigame))
		{
			end = true;
			isStart = false;

			LeftHand.SetActive(false);
			RightHand.SetActive(false);
            Claw.gameObject.SetActive(false);

			PlayerPrefsHelper.SetFloat("energy", energy);
			if(vitality <= 0)
			{				
				death = true;
                if (!IsInvoking("YouAreLoser"))
                {
                    Invoke("YouAreLoser", 2f);
                }				
			}
			else if(Enemy.enemyVitality <= 0)
			{
				win = true;
                Enemy.death = true;
                if (!IsInvoking("YouAreWiner"))
                {
                    Invoke("YouAreWiner", 2f);
                }
            }
		}
	}

	/// <summary>
	/// Began records the start, Ended judges the gesture, and the larger axis wins. For example,
	/// (80, −30) gives right, so exactly one flag is set.
	/// </summary>
	void SwipeDetectoriOS() {
		if (Input.touchCount > 0){
			foreach (Touch touch in Input.touches) {
				switch (touch.phase)
				{
				case TouchPhase.Began:
						isSwipe = true;
						fingerStartTime = Time.time;
						fingerStartPos = touch.position;
					break;
				case TouchPhase.Canceled:
					isSwipe = false;
					break;
				case TouchPhase.Ended:
					float gestureTime = Time.time - fingerStartTime;
					float gestureDist = (touch.position - fingerStartPos).magnitude;

					if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist) {
						Vector2 direction = touch.position - fingerStartPos; // координаты свайпа
						Vector2 swipeType = Vector2.zero; // тип свайпа

						if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) { // если смещение по оси Х больше чем по Y
							swipeType = Vector2.right * Mathf.Sign(direction.x);
						} else {
							swipeType = Vector2.up * Mathf.Sign(direction.y);
						}

						if (swipeType.x != 0.0f) {
							if (swipeType.x > 0.0f) {
								mobR = true;
							} else {
								mobL = true;
							}
						}
						if (swipeType.y != 0.0f) {
							if (swipeType.y > 0.0f) {
								mobU = true;
							} else {
								mobD = true;
							}
						}
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Screen y grows upward, so positive difY means an upward drag. Each branch zeroes the
	/// differences, so later checks in the same frame fail; the priority is right, up, left, down,
	/// with one flag per press.
	/// </summary>
	void SwipeDetectPC() {
		if (Input.GetMouseButtonDown(0)) {
			startX = Input.mousePosition.x;
			startY = Input.mousePosition.y;
			calculate = true;
		}
		if (Input.GetMouseButton(0) && calculate) {
			nowX = Input.mousePosition.x;
			nowY = Input.mousePosition.y;
			difX = nowX - startX;
			difY = nowY - startY;

			if (difX > Sens) {
				nowX = 0; 
				nowY = 0;
				difX = 0;
				difY = 0;
				startX = 0;
				startY = 0;
				calculate = false;
				mobR = true;
			}
			if (difY > Sens) {
				nowX = 0; 
				nowY = 0;
				difX = 0;
				difY = 0;
				startX = 0;
				startY = 0;
				calculate = false;
				mobU = true;
			}
			if (difX < -Sens) {
				nowX = 0; 
				nowY = 0;
				difX = 0;
				difY = 0;
				startX = 0;
				startY = 0;
				calculate = false;
				mobL = true;
			}
			if (difY < -Sens) {
				nowX = 0; 
				nowY = 0;
				difX = 0;
				difY = 0;
				startX = 0;
				startY = 0;
				calculate = false;
                mobD = true;
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			calculate = false;
		}
	}

    /// <summary>
    /// Shows the fight controls if the fight has not started, then enables attacks while the player
    /// is alive.
    /// </summary>
    void StartGetDamage()
	{
		if (isStart == false && end == false)
		{
			LeftHand.SetActive(true);
			RightHand.SetActive(true);
			Claw.gameObject.SetActive(true);
			ClawImage.gameObject.SetActive (true);
			RightHandButton.gameObject.SetActive (true);
			LeftHandButton.gameObject.SetActive (true);
		}
		if (Enemy != null && vitality > 0)
		{
			isStart = true;
		}
	}

	/// <summary>
	/// MoveTowards moves at speed units per second and never overshoots the target.
	/// </summary>
	void Moving(Transform point, float speed)
	{
		transform.position = Vector3.MoveTowards(transform.position, point.position, speed * Time.deltaTime);
	}

	void YuppiOff()
	{
		Yuppi.SetActive(false);
		isYuppi = false;
	}

    void RunOn()
    {
        run = true;
    }

    /// <summary>
    /// Called two seconds after EndGame; hides the controls and hands the result to
    /// catBattleController.
    /// </summary>
    void YouAreLoser()
    {
        FightMusic.Stop();
		LeftHandButton.SetActive(false);
		RightHandButton.SetActive(false);
		Claw.gameObject.SetActive(false);
		catBattleController.instance.Lose ();
    }
    void YouAreWiner()
    {
        FightMusic.Stop();
		LeftHandButton.SetActive(false);
		RightHandButton.SetActive(false);
		Claw.gameObject.SetActive(false);
		catBattleController.instance.Win ();
    }

	/// <summary>
	/// Enemy values are shown unscaled, unlike the player's ×10 display, and the slider shows
	/// current over starting vitality.
	/// </summary>
	public void Value_Refresh()
	{
		if (Enemy) {
			((EnemyLivesIcon).gameObject.transform.GetChild (0)).GetComponent<UISlider> ().value = Enemy.enemyVitality / startEnemyVitality;
			int shownEnemyVitality = (int)Enemy.enemyVitality;
			if (shownEnemyVitality > 0) {
				(EnemyLivesIcon.gameObject.transform).GetComponentInChildren<UILabel> ().text = "" + shownEnemyVitality;
			} else {
				(EnemyLivesIcon.gameObject.transform).GetComponentInChildren<UILabel> ().text = "" + 0;
			}
		}
	}

    /// <summary>
    /// Labels are found by scene object name, and each one is skipped if it is absent.
    /// </summary>
    public void Value_start()
	{
		GameObject label;
		label = GameObject.Find ("EnemyStartValueVit");
		if(label)
		label.GetComponent<UILabel>().text = " / " + startEnemyVitality;
		label = GameObject.Find ("EnemyStartValueForce");
		if(label)
		label.GetComponent<UILabel>().text = "" + ((int)(Enemy.enemyForce*10));
	}
}
