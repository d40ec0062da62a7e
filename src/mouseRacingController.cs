/*
 * Runs a three-mouse race where the player bets on one mouse. Before the race, A/D or the arrow
 * buttons move the follow camera between the mice and record the chosen mouse's name. startRace
 * resets everything and runs a three-second countdown, after which each mouse gets a random speed.
 * Update then moves the mice every frame until the leader reaches finishDistance, and Win or Lose
 * is chosen by comparing the leader's name with the chosen one. The static isRaceStarted switches
 * Update between choosing and racing, and minigameController.instance supplies the chooser panel
 * state, the reward and the exit.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class mouseRacingController : MonoBehaviour {
    /// <summary>
    /// Awake assigns this only when the field is still null, so the first instance to wake is kept.
    /// </summary>
    public static mouseRacingController instance = null;

    public SmoothFollow followCamera;
    public Transform[] mouses;
    public AudioSource music;

    public GameObject spyro;
    public GameObject pinky;
    public GameObject brain;

    public GameObject mouseRacing;
    public GameObject startMissionArea;
    public GameObject startMouseArea;
    public GameObject winPanel;
    public GameObject losePanel;
    public GameObject nextMouseButton;
    public GameObject prevMouseButton;

    /// <summary>
    /// This is static, so every instance shares it. Countdown sets it true, and Init, Win and Lose
    /// set it false.
    /// </summary>
    public static bool isRaceStarted;
    private int seconds = 3;

    public Text countdownLabel;
    public float finishDistance = 10f;
    /// <summary>
    /// This array parallels mouses and is refilled by Countdown before isRaceStarted turns true, so
    /// Race never reads it unfilled.
    /// </summary>
    private float[] speeds;

    //cur mouse
    private int currentMouse = 2;

    private Vector3 mousesStartPos;
    [HideInInspector]
    public string choosedMouseName;

    void Awake() {
        if(instance == null) {
            instance = this;
        }
    }

    /// <summary>
    /// The label shows 3, 2 and 1 a second apart, and its TweenScale is replayed from the start for
    /// each number. Then every mouse gets a fresh speed between 2 and 4 units per second, and the
    /// race begins.
    /// </summary>
    IEnumerator Countdown() {
        countdownLabel.gameObject.SetActive(true);
        while(seconds > 0) {
            countdownLabel.text = seconds.ToString();
            countdownLabel.gameObject.GetComponent<TweenScale>().ResetToBeginning();
            countdownLabel.gameObject.GetComponent<TweenScale>().Play();
            seconds--;
            yield return new WaitForSeconds(1);
        }
        countdownLabel.gameObject.SetActive(false);
        speeds = new float[mouses.Length];
        for(int i = 0; i < mouses.Length; i++) {
            speeds[i] = Random.Range(2f, 4f);
        }
        isRaceStarted = true;
    }

    void Start() {
        mousesStartPos = startMouseArea.transform.position;
        Init();

    }

    void Update() {
        if(!isRaceStarted) {
            if(Input.GetKeyDown(KeyCode.A)) {
                LeftArrow();
            } else if(Input.GetKeyDown(KeyCode.D)) {
                RightArrow();
            }
        } else {
            Race();
        }
    }

    /// <summary>
    /// The mice run down their lanes at their speeds. The first past the finish decides: the chosen
    /// mouse wins, any other loses.
    /// </summary>
    private void Race() {
        // The comparison is strict, so on a tie the lower index stays leader. For z values of 9.9,
        // 10.1 and 10.1, mouse 1 leads.
        Transform leader = mouses[0];
        for(int i = 0; i < mouses.Length; i++) {
            // Each mouse moves along local +z. At speed 3 it covers about 0.05 per frame at 60 fps
            // and reaches z 10 after about 3.3 seconds.
            mouses[i].localPosition = mouses[i].localPosition + Vector3.forward * speeds[i] * Time.deltaTime;
            if(mouses[i].localPosition.z > leader.localPosition.z) {
                leader = mouses[i];
            }
        }
        // Only the leader is checked, so the result is settled on the first frame any mouse
        // crosses. Win and Lose clear isRaceStarted, which stops further movement.
        if(leader.localPosition.z >= finishDistance) {
            // The leader's Transform name must match the name of the spyro, pinky or brain object
            // for the chosen mouse to win.
            if(leader.name == choosedMouseName) {
                Win();
            } else {
                Lose();
            }
        }
    }

    /// <summary>
    /// Each mouse goes back to local y 0 and z 0 and keeps its lane x. currentMouse is not reset,
    /// so the camera returns to the last chosen mouse.
    /// </summary>
    public void Init() {
        countdownLabel.gameObject.SetActive(false);
        isRaceStarted = false;
        seconds = 3;

        foreach(Transform mouse in mouses) {
            mouse.localPosition = new Vector3(mouse.localPosition.x, 0f, 0f);
        }

        LookOnMouse(currentMouse);
        HideUI();
    }

    /// <summary>
    /// The cursor is hidden and locked for the race. Init runs first because its HideUI stops the
    /// music, so music.Play has to come after it.
    /// </summary>
    public void startRace() {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        Init();
        music.Play();
        Debug.LogError(" IS PLAING " + music.isPlaying);

        mouseRacing.SetActive(true);
        StartCoroutine(Countdown());

    }

    /// <summary>
    /// Only "Spyro", "Pinky" and "Brain" match. Any other string leaves the camera target and the
    /// chosen name unchanged.
    /// </summary>
    private void ChooseMouse(string name) {
        switch(name) {
            case "Spyro":
                followCamera.target = spyro.transform;
                choosedMouseName = spyro.name;
                break;
            case "Pinky":
                followCamera.target = pinky.transform;
                choosedMouseName = pinky.name;
                break;
            case "Brain":
                followCamera.target = brain.transform;
                choosedMouseName = brain.name;
                break;
        }
    }

    /// <summary>
    /// This works only outside a race while the chooser panel is open. The index is clamped at 1,
    /// so pressing left at 1 gives 0 and then 1 again.
    /// </summary>
    public void LeftArrow() {
        if(!isRaceStarted) {
            if(minigameController.instance.mouseChoosePanel.activeSelf) {
                currentMouse--;
                if(currentMouse <= 0) {
                    currentMouse = 1;
                }

                CheckPrevNextMouse(currentMouse);
                LookOnMouse(currentMouse);
            }
        }
    }

    /// <summary>
    /// The previous button hides at the first mouse and the next button hides at the last one. Any
    /// other value leaves both buttons as they are.
    /// </summary>
    private void CheckPrevNextMouse(int curMouse) {
        switch(curMouse) {
            case 1:
                prevMouseButton.SetActive(false);
                nextMouseButton.SetActive(true);
                break;
            case 2:
                prevMouseButton.SetActive(true);
                nextMouseButton.SetActive(true);
                break;
            case 3:
                prevMouseButton.SetActive(true);
                nextMouseButton.SetActive(false);
                break;
        }
    }

    public void RightArrow() {
        if(!isRaceStarted) {
            if(minigameController.instance.mouseChoosePanel.activeSelf) {
                currentMouse++;
                // The index is clamped at 3, the last mouse.
                if(currentMouse >= 4) {
                    currentMouse = 3;
                }
                CheckPrevNextMouse(currentMouse);
                LookOnMouse(currentMouse);
            }
        }
    }

    /// <summary>
    /// Index 1 is Spyro, 2 is Brain and 3 is Pinky. Any other index falls back to Brain.
    /// </summary>
    private void LookOnMouse(int mouseIndex) {
        switch(mouseIndex) {
            case 1:
                followCamera.target = spyro.transform;
                choosedMouseName = spyro.name;
                break;
            case 2:
                followCamera.target = brain.transform;
                choosedMouseName = brain.name;
                break;
            case 3:
                followCamera.target = pinky.transform;
                choosedMouseName = pinky.name;
                break;
            default:
                followCamera.target = brain.transform;
                choosedMouseName = brain.name;
                break;
        }
    }

    private void HideUI() {
        music.Stop();

        mouseRacing.SetActive(false);
        winPanel.SetActive(false);
        losePanel.SetActive(false);
    }

    /// <summary>
    /// The minigame's Exit runs through ActionWithFading with a duration argument of 1.
    /// </summary>
    public void ReturnToMainGame() {
        music.Stop();
        HideUI();
        minigameController.instance.ActionWithFading(minigameController.instance.Exit, 1f);
    }

    /// <summary>
    /// The race is reset and the minigame menu is shown again.
    /// </summary>
    public void Restart() {
        Init();
        minigameController.instance.ShowMinigameMenu();
    }

    /// <summary>
    /// Clearing isRaceStarted stops Race and brings back A/D selection in Update.
    /// </summary>
    public void Win() {
        AnalytiAll.EventManager.LogEvent("Mouse racing Win");
        minigameController.instance.getReward();

        isRaceStarted = false;
        winPanel.SetActive(true);
        losePanel.SetActive(false);
    }

    public void Lose() {
        AnalytiAll.EventManager.LogEvent("Mouse racing Lose");
        // A loss shows an interstitial ad, which a win does not.
        AMEvents.Ad.Interstitial.Show();
        isRaceStarted = false;
        winPanel.SetActive(false);
        losePanel.SetActive(true);

    }

}
