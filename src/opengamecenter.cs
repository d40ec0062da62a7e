/*
 * On enable, an object named GC hides itself. Any other disables its collider, its second child
 * and the name component on its first child, then shows the best score stored for the saved player
 * name.
 */
using UnityEngine;

public class opengamecenter : MonoBehaviour
{
    public void Open()
    {
        SoundPlayer.Instance.PlayClick();
    }

    void OnEnable()
    {
        if (transform.name == "GC")
        {
            gameObject.SetActive(false);
        }
        else
        {
            GetComponent<Collider>().enabled = false;
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(0).GetComponent<name>().enabled = false;
            transform.GetChild(0).GetComponent<UILabel>().text = PlayerPrefsHelper.GetInt(PlayerPrefsHelper.GetString("Name", string.Empty) + "_bestscore", 0).ToString();
        }
    }
}
