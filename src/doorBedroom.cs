/*
 * Hides this door at start when the current mission has the bedroom open.
 */
using UnityEngine;
public class doorBedroom : MonoBehaviour
{

    public doorBedroom() { }

    void Start()
    {
        if (gamecontroller.Instance.currentMission.BedRoomOpen)
        {
            gameObject.SetActive(false);
        }
    }
}
