/*
 * Runs the minigame hub: it opens a betting menu, adjusts and charges the bid, starts the selected
 * minigame behind a black-screen fade, and restores the cat-simulation view on exit. A static
 * instance, bid and isMinigame are shared with other controllers. The usual path is
 * ShowMinigameMenu, then onStartButton, then Launch, and EndMinigame then Exit. ShowMenu and
 * ShowCatSimUI toggle the camera, UI and player along the way. Controller3DExample's static flags
 * choose the minigame and panel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

public class minigameController : MonoBehaviour
{

    public static minigameController instance;
    public static int bid = 0;
    public static bool isMinigame = false;
    [HideInInspector]
    public delegate void FadeMethod();

    public GameObject CatCamera;

    public GameObject[] catSimUIElements;
    public GameObject[] startMissionZones;

    public GameObject catSpawner;
    private GameObject catPlayer;

    public Text title;
    public Text bidLabel;
    public Text chooseMouseBidLabel;
    public int step = 2;
    public GameObject bidPanel;
    public GameObject mouseChoosePanel; 
    private TweenScale bidPanelTweenS;
    public Image blackScreen;
    public bool isMinigameMenu = false;

    private void Awake(){
        // The first instance to wake stays registered. Later copies never replace it.
        if (instance == null) {
            instance = this;
        }
    }
    private void Start()
    {
        bidPanelTweenS = bidPanel.GetComponent<TweenScale>();
		catPlayer = catSpawner;
        // The bid starts at one step, which is also the floor that decBid enforces.
        bid = step;
        bidLabel.text = step.ToString();
        chooseMouseBidLabel.text = step.ToString();
        startMissionsZonesActive(true);
        bidPanel.SetActive(false);
        mouseChoosePanel.SetActive(false);
        blackScreen.gameObject.SetActive(false);
    }

    /// <summary>
    /// fadingSpeed is passed as the tween duration. The default 1f gives one second to black and
    /// one second back. The action runs while the screen is fully opaque.
    /// </summary>
    public void ActionWithFading(FadeMethod action, float fadingSpeed = 1f)
    {
        blackScreen.gameObject.SetActive(true);
        LeanTween.value(gameObject, SetImageAlpha, 0f , 1f , fadingSpeed).setOnComplete( () => {
            action();
            LeanTween.value(gameObject, SetImageAlpha, 1f , 0f , fadingSpeed).setOnComplete( () => {
                blackScreen.gameObject.SetActive(false);
            });
        });
    }

    public void EndMinigame(){
        ActionWithFading(Exit);
    }

    private void SetImageAlpha(float val) {
        // Only alpha changes, so the image keeps its colour while it fades.
        Color color = blackScreen.color;
        color.a = val;
        blackScreen.color = color;
    }

    private void Launch()
    {
        ShowMenu(false);
        if(CatCamera)
            CatCamera.SetActive(false);

        interfaceController.getInstance().ShowCoinPanel(false);

        // The flags are checked in this order and the first true one wins. isMinigame is set
        // afterwards even if no flag is true.
        if(Controller3DExample.isNearCatBattle){
            catBattleController.instance.StartBattle();          
        }else if(Controller3DExample.isNearMouseRacing){
            mouseRacingController.instance.startRace();
        }else if(Controller3DExample.isNearNaperstki){
            naperstkiController.instance.StartNaperstki();
        }

        isMinigame = true;
    }

    public void startMissionsZonesActive(bool active){
        foreach(GameObject elem in startMissionZones)
            elem.SetActive(active);
    }

    public void onStartButton(bool withFading = true)
    {
        // The minigame launches only from the open menu and when BuyCat accepts the bid. Otherwise
        // nothing happens. The menu counts as closed once the bid is paid, so a second press during
        // the fade neither pays nor launches again.
        if (isMinigameMenu && fishesController.Instance.BuyCat(bid))
        {
            isMinigameMenu = false;
            if (withFading){
                ActionWithFading(Launch);
            }else{
                Launch();
            }
        }
    }


    public void getReward()
    {
        // Passes twice the current bid. A bid of 6 sends 12.
        fishesController.Instance.BuyFishes(bid * 2);
    }

    public void incBid()
    {
        // There is no upper limit here.
        bid += step;

        // Mouse racing shows the bid on its own panel, so only that label is updated.
        if(Controller3DExample.isNearMouseRacing)
            chooseMouseBidLabel.text = bid.ToString();
        else
            bidLabel.text = bid.ToString();

    }

    public void decBid()
    {
        bid -= step;
        // This clamps at the minimum bid. With step 2, a bid of 2 would drop to 0, so it is reset
        // to 2.
        if (bid < step)
		{
			bid = step;
		}

        if(Controller3DExample.isNearMouseRacing)
            chooseMouseBidLabel.text = bid.ToString();
        else
            bidLabel.text = bid.ToString();
    }

    public void Exit() {
        isMinigame = false;
        // ShowMenu(false) hides the cat UI and player, so the calls after it must come later to
        // bring them back.
        startMissionsZonesActive(true);

        if (MusicPlayer.Instance)
		    MusicPlayer.Instance.Resume();

        interfaceController.getInstance().ShowCoinPanel(true);

        ShowMenu(false);
        ShowCatSimUI(true);
        catPlayer.SetActive(true);

        // This relocks the cursor that ShowMenu unlocked.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }



    private void ShowCatSimUI(bool show = true)
    {
        // The camera is enabled even when show is false.
        if(CatCamera)
            CatCamera.SetActive(true);

        foreach(GameObject elem in catSimUIElements)
            elem.SetActive(show);
    }

    public void ShowMinigameMenu(){

        if (MusicPlayer.Instance)
		    MusicPlayer.Instance.Pause();
            
        ShowMenu(true);
        // Rewinding the tween makes the panel play its scale-in animation on every opening.
        bidPanelTweenS.ResetToBeginning();
        bidPanelTweenS.Play();
        // ShowMenu(true) set this to true, so it ends false while the menu is open.
        isMinigame = false;

        if(Controller3DExample.isNearCatBattle)
        {
            // Mouse racing gets no title because it uses mouseChoosePanel.
            title.text = Localizator.GetString("cs_cat");
        }
        else if(Controller3DExample.isNearNaperstki)
        {
            title.text = Localizator.GetString("cs_shell");
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if(bidPanel)
            if (bidPanel.activeSelf || mouseChoosePanel.activeSelf)
            {
                onStartButton();
            }
        }else if (isMinigameMenu && (Input.GetKeyDown(KeyCode.KeypadPlus) || Input.GetKeyDown(KeyCode.Plus)))
        {
            incBid();
        }else if(isMinigameMenu && (Input.GetKeyDown(KeyCode.KeypadMinus) || Input.GetKeyDown(KeyCode.Minus)))
        {
            decBid();
        }

        if(bidPanel)
        if(bidPanel.activeSelf)
        {
            // The cursor is kept free every frame while the bid panel shows, so other scripts
            // cannot relock it.
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
    }

    private void ShowMenu(bool show = true)
    {
        Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;

        if(CatCamera)
            CatCamera.SetActive(true);

        if(show){
            isMinigame = true;
            Controller3DExample.alreadyStayedOnThisSpot = true;
            interfaceController.getInstance().ShowCoinPanel(true);
            startMissionsZonesActive(false);
        }

        isMinigameMenu = show;

        if(Controller3DExample.isNearMouseRacing)
        {
            if (MusicPlayer.Instance)
            MusicPlayer.Instance.Resume();

            // Init runs both when the racing menu opens and when it closes.
            mouseRacingController.instance.Init();
            mouseChoosePanel.SetActive(show);
            mouseRacingController.instance.mouseRacing.SetActive(show);
        }
        else
        {
            bidPanel.SetActive(show);
        }
        // The player and cat UI are hidden in both cases. Launch leaves them hidden, and Exit
        // turns them back on.
        ShowCatSimUI(false);
        catPlayer.SetActive(false);
    }

    private void OnDisable() {
        // This stops music paused by ShowMinigameMenu from staying paused when the controller is
        // disabled.
        if (MusicPlayer.Instance)
			    MusicPlayer.Instance.Resume();
    }

}
