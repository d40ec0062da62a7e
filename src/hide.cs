/*
 * Shows this UISprite whenever it is enabled and hides it start_value seconds later if the current
 * mission has a dog; otherwise the timer starts at -1 and the first Update hides it.
 */
using UnityEngine;

public class hide : MonoBehaviour
{
    public float timer;
    public float start_value = 2;

    void OnEnable()
    {
        if (gamecontroller.Instance.currentMission.HasDog)
        {
            timer = start_value;
        }
        else
        {
            timer = -1;
        }
        GetComponent<UISprite>().enabled = true;
    }

    void Update ()
    {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            GetComponent<UISprite>().enabled = false;
        }
    }
}
