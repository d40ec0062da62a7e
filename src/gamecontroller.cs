/*
 * Runs one mission at a time in a level scene. StartMission resets counters, spawners, enemies and
 * UI for a MissionsInLevels, and Update counts the timer down and compares the counters against
 * the mission's targets. The outcome then goes through MissionCompleted and EndGame to the menu,
 * the saved prefs and the sounds. Gameplay scripts report actions through EatMouse, Nassal,
 * brokeItem, Fight, Svistim, cheesSpawn and DratMebel, which raise counters and static events. The
 * static AllMissions.isMissionActiveNow flag gates the loop: StartMission only proceeds while it
 * is false and sets it last, and EndGame and RestartMission clear it.
 */
using System;
using UnityEngine;
using Action = System.Action;

public class gamecontroller : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key for the running fish total; SaveFishes adds each mission's catch to it.
    /// </summary>
    public const string FISHES_KEY = "fishes";
    public GameObject doors;
    public GameObject controller;
    public GameObject menu;
    public GameObject jostick;

    public GameObject timerPanel;

    public bool AboveTapki = false;

    public delegate void ChangeTarget(Transform t);

    public delegate void Event();

    public delegate void Event1();

    /// <summary>
    /// Raised on every Awake, including by a second controller that did not become Instance; it
    /// starts with an empty handler so it can be invoked without a null check.
    /// </summary>
    public static event Event onInited = delegate { };

    public bool debug;

    public Transform[] cats;

    public Transform currentCat;
    public MissionsInLevels currentMission;

    public GameObject player;
    public GameObject catSpawner;
    public GameObject dogPref;
    public GameObject dog;
    public GameObject cheesePref;
    public GameObject svistParticl;

    /// <summary>
    /// Points added by EatMouse (50), Nassal (70) and item2 collisions; ClearCollectedItems does
    /// not reset it.
    /// </summary>
    public float score_count;
    /// <summary>
    /// fishes_count, coughtMouses, brokeVasa, pipiInTapki and podranoDivanov are the counters
    /// Update compares with the mission targets and ClearCollectedItems zeroes; useCheese,
    /// useWistle and fightWithDog only grow.
    /// </summary>
    public int fishes_count;
    public int coughtMouses;
    public int useCheese;
    public int useWistle;
    public int fightWithDog;
    public int brokeVasa;
    public int pipiInTapki;
    public int podranoDivanov;

    /// <summary>
    /// Seconds left; StartMission overwrites it with the mission's LevelTime.
    /// </summary>
    public float timer = 90f;

    public Final finish;

    public static gamecontroller Instance;

    /// <summary>
    /// Reset to true on Awake and cleared by Nassal, Podrano, brokeItem and Fight.
    /// </summary>
    public static bool noOneThingSpoiled;

    /// <summary>
    /// Read live from PlayerPrefs; MissionCompleted raises the stored value by one in scenes other
    /// than "outside".
    /// </summary>
    public int CurrentLevel => PlayerPrefs.GetInt("CurLevel", 0);

    public GameObject cheese;
    public bool missionsIsDone;

    /// <summary>
    /// Unlike the other events this one has no empty default handler, so cheesSpawn checks it for
    /// null.
    /// </summary>
    public static event ChangeTarget onChange;

    /// <summary>
    /// Minutes and seconds text, rebuilt by Update while a mission runs.
    /// </summary>
    public string timeStr { get; private set; }

    void Awake()
    {
        // The first controller to wake keeps Instance; later ones still reset the flag and raise
        // onInited.
        if (Instance == null)
        {
            Instance = this;
        }

        noOneThingSpoiled = true;
        onInited();
    }

    // Use this for initialization
    void Start()
    {
        AllMissions.isMissionActiveNow = false;

        // Gives the doors a mission from the NPCs before the check below may open all of them.
        initLocation();
        // All doors open once EndGame has stored this scene as completed, or when no object named
        // Npc3 exists.
        if (PlayerPrefs.GetInt(Application.loadedLevelName + "Completed", 0) == 1 ||
           GameObject.Find("Npc3") == null)
        {
            if (DoorsController.instance)
            {
                DoorsController.instance.OpenAllDoors();
            }
        }

        EnergyForGame.FreezTimeEnergy = true;
        cheese = null;

        if (menu == null)
        {
            menu = GameObject.Find("Cat_sim_3D_GUI");
        }

        // Starts the hide fade so the panel stays gone until StartMission shows it.
        ShowTimerPanel(show: false);

        Time.timeScale = 1f;
        // Child 1 is the in-play panel and child 3 the end panel that EndGame shows;
        // RestartMission swaps them back.
        menu.transform.GetChild(1).gameObject.SetActive(true);
        menu.transform.GetChild(2).gameObject.SetActive(false);
        menu.transform.GetChild(3).gameObject.SetActive(false);

        controller = GameObject.Find("CNControlCamera");
        jostick = controller.transform.GetChild(0).gameObject;
        // Toggling the object off and on makes Unity run its OnDisable and OnEnable again.
        controller.SetActive(false);
        controller.SetActive(true);

        if (player == null)
        {
            // Falls back to the parent of the object named Cocoon.
            player = GameObject.Find("Cocoon").transform.parent.gameObject;
        }

        if (dog == null)
        {
            dog = GameObject.Find("AI");
        }
    }

    private bool oneTime;

    // Update is called once per frame
    void Update()
    {
        // Nothing here runs between missions or without a timer panel.
        if (AllMissions.isMissionActiveNow && timerPanel)
        {
            // The countdown stops at zero, at exactly 999 and in debug mode.
            if (timer > 0 && timer != 999f && !debug)
                timer -= Time.deltaTime;

            // Example: timer 75.4 gives 1 minute and 15.4 seconds, "1:15"; timer 65.3 leaves 5.3
            // seconds, which is below 10, so the next line pads it to "1:05".
            timeStr = Convert.ToString(Math.Floor(timer / 60)) + ":" + Convert.ToString(Math.Floor(timer % 60));
            if (timer % 60 < 10f)
            {
                timeStr = Convert.ToString(Math.Floor(timer / 60)) + ":0" + Convert.ToString(Math.Floor(timer % 60));
            }

            // EndGame ends the mission, so the end screen fires once.
            if (timer <= 0f || NGameMenu.Instance.State == NGameMenu.NGameMenuState.Win)
            {
                EndGame();
            }

            // Every target must be met, and a target of 0 counts as met at once.
            if (fishes_count >= currentMission.Fishes && coughtMouses >= currentMission.Mouses
                    && brokeVasa >= currentMission.BrokeVasa &&
                    pipiInTapki >= currentMission.PipiInTapki && podranoDivanov >= currentMission.PodranoDivanov)
            {
                // set stars count for level
                if (timer >= currentMission.LevelTime * 2f / 3f && timer <= currentMission.LevelTime)
                    Prefs.Save(currentMission.Name + "_stars_count", 3);
                else if (timer >= currentMission.LevelTime * 1f / 3f && timer < currentMission.LevelTime * 2f / 3f)
                {
                    int curStarsCount = PlayerPrefs.GetInt(currentMission.Name + "_stars_count", 0);
                    if (curStarsCount < 2)
                        Prefs.Save(currentMission.Name + "_stars_count", 2);
                }
                else if (timer >= 0f && timer < currentMission.LevelTime * 1f / 3f)
                {
                    int curStarsCount = PlayerPrefs.GetInt(currentMission.Name + "_stars_count", 0);
                    if (curStarsCount < 1)
                        Prefs.Save(currentMission.Name + "_stars_count", 1);
                }
                // Runs after the stars are stored, because MissionCompleted clears currentMission.
                MissionCompleted();
            }
        }
    }

   
    /// <summary>
    /// Zeroes the target counters and the notify list before a new mission.
    /// </summary>
    void ClearCollectedItems()
    {
        fishes_count = 0;
        coughtMouses = 0;
        brokeVasa = 0;
        pipiInTapki = 0;
        podranoDivanov = 0;
        MissionsNotify.Instance.ClearListOfCompletedMissions();
    }
    
    public void EndGame()
    {
        // Clamps the time so the display reads zero and the countdown no longer runs.
        if (timer > 0)
            timer = 0;

        menu.transform.GetChild(1).gameObject.SetActive(false);
        menu.transform.GetChild(3).gameObject.SetActive(true);

        interfaceController.getInstance().missionsGrid.SetActive(false);

        interfaceController.getInstance().ShowCoinPanel(false);
        oneTime = true;
        AllMissions.isMissionActiveNow = false;

        // The fish caught are banked whether the mission was won or lost.
        SaveFishes(FISHES_KEY, fishes_count);

        // Only MissionCompleted sets this, so a timeout without all targets met ends in a loss.
        if (missionsIsDone)
        {
            NGameMenu.Instance.OnWon ();

            SafeAnalytics.LevelWin(
                "Level " + PlayerPrefs.GetInt("opened_level", 1),
                 "LevelComplete");

            // Stored per scene name; Start reads it to open every door next time.
            PlayerPrefs.SetInt(Application.loadedLevelName + "Completed", 1);
            
            Debug.Log(PlayerPrefs.GetInt(Application.loadedLevelName + "Completed", 0));
           
            SoundPlayer.Instance.Play("win", 4);
        }
        else
        {
            AMEvents.Ad.Interstitial.Show();

            if (MusicPlayer.Instance)
            {
                // Music is muted on a loss; nothing in this method turns it back up.
                MusicPlayer.Instance.Volume = 0;
            }
            // Guards against replaying the lose sound if EndGame is called again.
            if (!loseSoundPlayed)
            {
                loseSoundPlayed = true;
                SoundPlayer.Instance.Play("lose", 1);
            }
            NGameMenu.Instance.OnLost ();
        }
    }

    /// <summary>
    /// Adds to the stored total rather than replacing it: 120 stored plus 15 caught saves 135.
    /// </summary>
    void SaveFishes(string key, int value)
    {
        int curFishes = PlayerPrefs.GetInt(key, 0);
        PlayerPrefs.SetInt(key, curFishes + value);
        PlayerPrefs.Save();
    }

    public void EatMouse()
    {
        score_count += 50;
        coughtMouses++;
    }

    public void Nassal()
    {
        score_count += 70;
        pipiInTapki++;
        noOneThingSpoiled = false;
    }

    public void ShowTimerPanel(bool show = true)
    {
        TweenAlpha tween = timerPanel.GetComponent<TweenAlpha>();
        if (show)
        {
            timerPanel.SetActive(true);
            tween.from = 0;
            tween.to = 1;
        }
        else
        {
            tween.from = 1;
            tween.to = 0;
            // Deactivation waits for the tween's duration so the fade-out finishes first.
            Invoke("HideTimerPanel", tween.duration);
        }
        // Resetting makes every call replay from its 'from' value, even in the middle of a fade.
        tween.ResetToBeginning();
        tween.Play();
    }

    void HideTimerPanel()
    {
        timerPanel.SetActive(false);
    }

    /// <summary>
    /// Gives the doors the mission of npc1, else npc2, else npc3, skipping NPCs that are null or,
    /// for the first two, have no mission; npc3's result is passed even when it is null.
    /// </summary>
    void initLocation()
    {
        if (npc1 == null)
        {
            if (npc2 == null)
            {
                if (npc3 != null)
                {
                    DoorsController.instance.InitDoors(npc3.GetMissionFromNpc());
                }
            }
            else
            {
                if (npc2.GetMissionFromNpc() != null)
                {
                    DoorsController.instance.InitDoors(npc2.GetMissionFromNpc());
                }
                else
                {
                    if (npc3 != null)
                    {
                        DoorsController.instance.InitDoors(npc3.GetMissionFromNpc());
                    }
                }
            }
        }
        else
        {
            if (npc1.GetMissionFromNpc() != null)
            {
                DoorsController.instance.InitDoors(npc1.GetMissionFromNpc());
            }
            else
            {
                if (npc2 == null)
                {
                    if (npc3 != null)
                    {
                        DoorsController.instance.InitDoors(npc3.GetMissionFromNpc());
                    }
                }
                else
                {
                    if (npc2.GetMissionFromNpc() != null)
                    {
                        DoorsController.instance.InitDoors(npc2.GetMissionFromNpc());
                    }
                    else
                    {
                        if (npc3 != null)
                        {
                            DoorsController.instance.InitDoors(npc3.GetMissionFromNpc());
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the mission that Controller3DExample holds in its static currentMissionToStart.
    /// </summary>
    public void StartCurrentMission()
    {
        StartMission(Controller3DExample.currentMissionToStart);
    }

    public void StartMission(MissionsInLevels mission)
    {
        // A null mission, or a call while a mission is active, does nothing; RestartMission clears
        // the flag first so its call goes through.
        if (mission != null && !AllMissions.isMissionActiveNow)
        {
            // Re-arms the one-time lose sound in EndGame.
            loseSoundPlayed = false;
            Time.timeScale = 1f;
            // Counters are cleared before the new mission's targets apply.
            ClearCollectedItems();
            if (Application.loadedLevelName == "outside")
            {
                // The mission start zones are turned off here and back on in MissionCompleted.
                minigameController.instance.startMissionsZonesActive(false);
            }

            currentMission = mission;
            missionsIsDone = false;

            if (DoorsController.instance)
            {
                DoorsController.instance.InitDoors(currentMission);
            }

            ShowTimerPanel(true);

            if (currentMission != null)
            {
                timer = currentMission.LevelTime;

                if (mission.Fishes > 0)
                {
                    // Old fish are removed before a new set is spawned.
                    FishSpawner.instance.Delete();
                    // An NPC's mission index 4, in any scene but "outside", spawns the final set
                    // for NPC 1, 2 or 3, chosen by object name; any other name spawns nothing
                    // after the delete.
                    if (AllMissions.currentNpcOfMission.currentMission == 4 && Application.loadedLevelName != "outside")
                    {
                        switch (AllMissions.currentNpcOfMission.gameObject.name)
                        {
                            case "Npc1":
                                FishSpawner.instance.SpawnForFinalMission(1);
                                break;
                            case "Npc2":
                                FishSpawner.instance.SpawnForFinalMission(2);
                                break;
                            case "Npc3":
                                FishSpawner.instance.SpawnForFinalMission(3);
                                break;
                        }
                    }
                    else
                    {
                        FishSpawner.instance.Spawn();
                    }
                }
            }

            foreach (MissionsView view in miisionViews)
            {
                if (view)
                {
                    view.Clear();
                    // Each view gets the new mission's quest count before Init runs further down.
                    view._missionsCount = AllMissions.GetQuestCount(currentMission);
                }
            }

            if (mission != null && mission.Mouses > 0)
            {
                // Mouse missions get one cheese use, and the cheese button is drawn full.
                currentMission.UseCheese = 1;
                if (enableCheese.Instanse)
                {
                    enableCheese.Instanse.spr.fillAmount = 1f;
                    enableCheese.Instanse.graySpr.fillAmount = 0f;
                }
                if (MouseSpawner.Instance)
                {
                    MouseSpawner.Instance.StopMousing();
                    MouseSpawner.Instance.StartMousing();
                }
            }

            // Glass items are respawned only when some already exist under the spawner.
            if (GlassItemsSpawner.instance.gameObject.transform.childCount > 0)
            {
                GlassItemsSpawner.instance.Clear();
                GlassItemsSpawner.instance.Spawn();
            }

            // The enemy, the owner and the doors are reset in every scene except "outside".
            if (Application.loadedLevelName != "outside")
            {
                enemy.Instance.enemyInit();
                Hozyain.instance.hozyainInit();
                doors.SetActive(true);
            }

            interfaceController.getInstance().CheckButtons();
            foreach (var view in miisionViews)
            {
                if (view)
                    view.Init();
            }

            // The dog object, found as "AI" in Start, is shown only for missions with HasDog.
            if (dog)
                dog.SetActive(mission.HasDog);

            // Marks the mission active, which starts Update's countdown and target check and
            // blocks further StartMission calls.
            AllMissions.isMissionActiveNow = true;
            interfaceController.getInstance().GoToMissions();
            // RestartMission moves the player back to this position.
            AllMissions.startMissionPlayerPos = player.transform.position;
            // Turns the player's first child to face the NPC who gave the mission.
            player.transform.GetChild(0).transform.LookAt(AllMissions.currentNpcOfMission.lookPoint.transform);
        }
    }

    public void MissionCompleted()
    {
        if (Application.loadedLevelName != "outside")
        { 
            // Advances the saved level index that CurrentLevel reads.
            PlayerPrefs.SetInt("CurLevel", PlayerPrefs.GetInt("CurLevel", 0) + 1);
        } else {
            minigameController.instance.startMissionsZonesActive(true);

        }

        // EndGame reads this to take the win path.
        missionsIsDone = true;
        // Once this is cleared, a RestartMission after a win passes null and StartMission does
        // nothing.
        currentMission = null;
        ShowTimerPanel(false);
        OnMissionComplete();
        AllMissions.missionCompleted();
    }
    /// <summary>
    /// Listeners get the transform of the sixth mission-notify sprite and a reward amount.
    /// </summary>
    public static event Action<Transform, int> rewardForMission = delegate { };
    
    public void RewardForMissionCompletion()
    {
        Debug.LogError("REWARD FOR MISSION!");
        // The amount is 2 in level scenes and 1 in the "outside" scene; missions needs at least
        // six entries.
        rewardForMission(MissionsNotify.Instance.missions[5].sprite.gameObject.transform, Application.loadedLevelName != "outside" ? 2 : 1);
    }

    public void RestartMission()
    {
        // Cleared first so the StartMission call below passes its guard.
        AllMissions.isMissionActiveNow = false;
        menu.transform.GetChild(1).gameObject.SetActive(true);
        menu.transform.GetChild(3).gameObject.SetActive(false);

        NGameMenu.Instance.OnPlayBackButton_Click();
        player.transform.position = AllMissions.startMissionPlayerPos;
        StartMission(currentMission);
    }

    public void cheesSpawn()
    {
        // Only one cheese exists at a time; a destroyed cheese compares equal to null in Unity,
        // which allows the next one.
        if (cheese == null)
        {
            OnCheeseUse();
            useCheese++;

            // The cat's first child gives the throw direction.
            Transform t = currentCat.transform.GetChild(0);
            // Spawned half a unit above the cat and a quarter unit from it along world Z.
            cheese = Instantiate(cheesePref, currentCat.transform.position + Vector3.up * 0.5f + Vector3.forward * 0.25f, Quaternion.identity);
            Rigidbody cheeseRb = cheese.GetComponent<Rigidbody>();
            // With identity rotation, the relative force of strength 200 acts along the child's
            // forward in world space.
            cheeseRb.AddRelativeForce(t.transform.forward * 200);
            if(onChange != null)
                onChange(cheese.transform);
        }
    }

    public bool IsCheeseAlreadyOnScene()
    {
        if (cheese == null)
			return false;
		return true;
    }

    /// <summary>
    /// Raised before each cheese spawn; the empty default handler lets it run with no listeners.
    /// </summary>
    public static System.Action OnCheeseUse = delegate { };

    public void SvistPartSpawn()
    {
        // Placed 0.35 ahead of the cat along its first child and 0.25 up, with that child's
        // rotation, and parented to it so it follows the cat.
        GameObject particle = Instantiate(svistParticl, currentCat.transform.position + currentCat.transform.GetChild(0).forward * 0.35f + new Vector3(0f, 0.25f), currentCat.transform.GetChild(0).rotation);
        particle.transform.parent = currentCat.transform.GetChild(0);
    }

    public void DratMebel()
    {
        OnMebelDrat();
        animation_script.Instance.DratMebel();
        // The scratch is counted 3 seconds after the animation starts.
        Invoke("Podrano", 3f);
    }

    void Podrano()
    {
        // Marks the furniture under the collider held in AboveSofa.colCast as scratched; IsPodrano
        // reads the same component.
        AboveSofa.colCast.GetComponentInParent<changeMaterial>().podratMebel();
        podranoDivanov++;
        noOneThingSpoiled = false;
        // Random.Range with ints excludes 3, so exactly one of 0, 1 and 2 matches, a one-in-three
        // chance of playing HozyainSounds[4].
        if(UnityEngine.Random.Range(0,3) == 1)
        SoundPlayer.Instance.Play(HozyainSounds[4], 1f);
    }

    public static System.Action OnMebelDrat = delegate { };

    public static System.Action OnFight = delegate { };

    public static System.Action OnSvistok = delegate { };

    public void Svistim()
    {
        OnSvistok();
        switchtarget.Instance.OnSvistok();
        useWistle++;
    }

    public bool IsPodrano()
    {
        return AboveSofa.colCast.GetComponentInParent<changeMaterial>().isPodrano;
    }

    public void brokeItem()
    {
        brokeVasa++;
        noOneThingSpoiled = false;
    }

    public void Fight()
    {
        OnFight();
        fightWithDog++;
        noOneThingSpoiled = false;
    }

    public void SkipTutor()
    {
        // Leaves the tutorial for the menu only while the saved level index is still 0.
        if (CurrentLevel == 0)
        {
            menucontrol.NextLevel = menucontrol.next_menu.nothing;
            CustomLevelLoader.LoadLevel("menu");
        }
    }

    /// <summary>
    /// Views that StartMission clears, sizes and initialises; null entries are skipped.
    /// </summary>
    public MissionsView[] miisionViews;

    /// <summary>
    /// Set when the lose sound plays and cleared by StartMission.
    /// </summary>
    private bool loseSoundPlayed;

    /// <summary>
    /// Checked in order by initLocation to choose the doors' mission.
    /// </summary>
    public Npc npc1;
    public Npc npc2;
    public Npc npc3;

    /// <summary>
    /// Podrano plays index 4.
    /// </summary>
    public string[] HozyainSounds = new string[]
    {
        "1kittykitty",
        "2myslippers",
        "3ohmy",
        "6bad",
        "4thiscouch",
        "5mylittle"
    };             

    /// <summary>
    /// Raised by MissionCompleted after the timer panel starts hiding.
    /// </summary>
    public static event Event1 OnMissionComplete = delegate { };

    CatBannerCheck bannerScript;
}
