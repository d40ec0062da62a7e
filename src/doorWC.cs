/*
 * Hides this door at start when the current mission has the WC open.
 */
using UnityEngine;
public class doorWC : MonoBehaviour
{

    public doorWC() { }

    void Start()
    {
        if (gamecontroller.Instance.currentMission.WCOpen)
        {
            gameObject.SetActive(false);
        }
    }
}
