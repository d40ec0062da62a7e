/*
 * Drives the end-of-level result screen. Start shows only the cat icon, out of nine, that matches
 * the saved Selected index. Update counts the shown score up toward
 * gamecontroller.Instance.score_count and hides one star for each threshold reached. When the
 * count arrives it acts once: it turns inactive stars into coins, updates tutorial progress, the
 * opened level and the best score under the Name key, and shows the next and previous level
 * buttons. Until then the buttons are hidden again every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class score : MonoBehaviour
{
    public GameObject[] cat_icons;
    public UILabel game_score;
    public UILabel result_score;
    public GameObject[] stars;
    public GameObject nlb;
    public GameObject plb;
    public GameObject gcb;
    public GameObject[] sounds;
    bool end = false;
    int money;
    int resultScore = 0;
    float step = 1f;
    bool buttons_active = false;
    bool end_500 = false;


    void Start()
    {
        gcb.SetActive(false);
        nlb.SetActive(false);
        plb.SetActive(false);

        cat_icons[0].SetActive(false);
        cat_icons[1].SetActive(false);
        cat_icons[2].SetActive(false);
        cat_icons[3].SetActive(false);
        cat_icons[4].SetActive(false);
        cat_icons[5].SetActive(false);
        cat_icons[6].SetActive(false);
        cat_icons[7].SetActive(false);
        cat_icons[8].SetActive(false);
        // A Selected value outside 0 to 8 leaves every icon hidden.
        if (PlayerPrefsHelper.GetInt("Selected", 0) == 0)
        {
            cat_icons[0].SetActive(true);

        }
        if (PlayerPrefsHelper.GetInt("Selected", 0) == 1)
        {
            cat_icons[1].SetActive(true);
        }
        if (PlayerPrefsHelper.GetInt("Selected", 0) == 2)
        {
            cat_icons[2].SetActive(true);

        }
        if (PlayerPrefsHelper.GetInt("Selected", 0) == 3)
        {
            cat_icons[3].SetActive(true);
        }

        if (PlayerPrefsHelper.GetInt("Selected", 0) == 4)
        {
            cat_icons[4].SetActive(true);

        }
        if (PlayerPrefsHelper.GetInt("Selected", 0) == 5)
        {
            cat_icons[5].SetActive(true);
        }
        if (PlayerPrefsHelper.GetInt("Selected", 0) == 6)
        {
            cat_icons[6].SetActive(true);

        }
        if (PlayerPrefsHelper.GetInt("Selected", 0) == 7)
        {
            cat_icons[7].SetActive(true);
        }
        if (PlayerPrefsHelper.GetInt("Selected", 0) == 8)
        {
            cat_icons[8].SetActive(true);
        }
    }

    void Update()
    {
        CDebug.Log(string.Format("score.money: {0}", money), null);
        // The step grows: floor(step) is 1 at first, 2 after half a second, 3 after one second.
        step += Time.deltaTime*2;
        // Counting stops once the shown score reaches the target; with a target of zero, the first
        // frame already ends the count.
        if (resultScore < gamecontroller.Instance.score_count)
        {
            resultScore += (int)System.Math.Floor(step);
            // A large step can overshoot, so clamp before the label and the thresholds.
            if (resultScore > gamecontroller.Instance.score_count)
            {
                resultScore = (int)gamecontroller.Instance.score_count;
            }
            result_score.text = resultScore.ToString();
            // The checks are not exclusive, so at a score of 100 stars 0 to 2 are all set inactive
            // in the same frame.
            if (resultScore >= 25)
            {
                stars[0].SetActive(false); 
                sounds[0].SetActive(true);
            }
            if(resultScore >= 75)
            {
                stars[1].SetActive(false);
                sounds[1].SetActive(true);
            }
            if (resultScore >= 100)
            {
                stars[2].SetActive(false);
                sounds[2].SetActive(true);
            }
            if (resultScore >= 175)
            {
                stars[3].SetActive(false);
                sounds[3].SetActive(true);
            }
            if (resultScore >= 250)
            {
                stars[4].SetActive(false);
                sounds[4].SetActive(true);
            }
        }
        // end_500 latches so the reward block below runs only once, even though the shown score
        // stays equal to the target afterwards.
        if (resultScore == gamecontroller.Instance.score_count && end_500 == false)
        {
            end = true;
            end_500 = true;
        }
        if (buttons_active == false)
        {
            nlb.SetActive(false);
            plb.SetActive(false);
            gcb.SetActive(false);
        }
        if (end == true)
        {
            end = false;
            // Every star inactive at this point adds one coin, but in scene 0 only while
            // tutor_compl is still 0. For a score of 120 with only stars 0 to 2 inactive, money
            // becomes 3.
            for (int i = 0; i < stars.Length; i++)
            {
                if (stars[i].activeSelf == false)
                {                    
                    if (SceneManager.GetActiveScene().name == "0" && PlayerPrefsHelper.GetInt("tutor_compl", 0) == 0)
                    {
                        money += 1;
                    }
                    if (SceneManager.GetActiveScene().name != "0")
                    {
                        money += 1;
                    }
                }
            }
            // This runs after the coin loop, so the scene 0 check above still sees the old value.
            if (SceneManager.GetActiveScene().name == "0" && PlayerPrefsHelper.GetInt("tutor_compl", 0) == 0)
            {
                PlayerPrefsHelper.SetInt("tutor_compl", 1);
            }
            if (SceneManager.GetActiveScene().name == "8" && PlayerPrefsHelper.GetInt("tutor_compl", 0) == 1)
            {
                PlayerPrefsHelper.SetInt("tutor_compl", 2);
            }
            // Three or more coins open one more level for the current Name. In scene 1 a lower
            // total is raised to 3 coins without opening a level.
            if (money < 3)
            {
                if (SceneManager.GetActiveScene().name == "1")
                {
                    money = 3;
                }
            }
            else
            {
                PlayerPrefsHelper.SetInt(PlayerPrefsHelper.GetString("Name", "") + "_opened_level", PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name", "") + "_opened_level", 0) + 1);
            }
            if (PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name", "") + "_bestscore", 0) < resultScore)
            {
                PlayerPrefsHelper.SetInt(PlayerPrefsHelper.GetString("Name", "") + "_bestscore", resultScore);
            }

            // The coins are added to the total stored under the bare Name key.
            PlayerPrefsHelper.SetInt(PlayerPrefsHelper.GetString("Name", ""), PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name", ""), 0) + money);
            // Setting buttons_active stops the per-frame hiding above, so these buttons now stay
            // visible; gcb is never shown here.
            buttons_active = true;
            nlb.SetActive(true);
            plb.SetActive(true);
        }  
    }
}
