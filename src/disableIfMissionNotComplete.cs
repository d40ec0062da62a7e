using UnityEngine;
using UnityEngine.SceneManagement;

public class disableIfMissionNotComplete : MonoBehaviour
{
    public disableIfMissionNotComplete() { }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Once the timer drops below zero with missions unfinished, this object hides itself.
        // Nothing here shows it again.
        if (gamecontroller.Instance.timer < 0)
        {
            if (!gamecontroller.Instance.missionsIsDone)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
