using UnityEngine;

public class DoorLoc2Script : MonoBehaviour
{
    public enum room
    {
        bedroom, diningRoom, kitchen, bathRoom
    }

    public room[] conditions;
    public Vector3 openRotation;
    public Vector3 openPosition;
    public Vector3 closePosition;
    public Vector3 closeRotation = Vector3.zero;

    void Awake()
    {
    }

    public void OpenDoor()
    {
        bool canOpen = true;
        foreach (room rm in conditions)
        {
            if (canOpen)
            {
                if (openPosition == closePosition)
                {
                    transform.localRotation = Quaternion.Euler(openRotation);
                }
                else
                {
                    transform.localPosition = openPosition;
                }
            }
        }
    }

    /// <summary>
    /// Opens only when every listed room is open in the mission. An empty conditions array, or a
    /// null mission, leaves canOpen true, so the door opens.
    /// </summary>
    public void InitDoor(MissionsInLevels mission)
    {
        bool canOpen = true;
        int check = 0;
        foreach (DoorLoc2Script.room rm in conditions)
        {
            // Each inner if binds the else. A room that isn't open sets canOpen false, and later
            // rooms can't set it back.
            if (rm == room.bathRoom && mission != null)
                if (mission.WCOpen) { check++; } else { canOpen = false; }

            if (rm == room.bedroom && mission != null)
                if (mission.BedRoomOpen) { check++; } else { canOpen = false; }

            if (rm == room.diningRoom && mission != null)
                if (mission.DiningRoomOpen) { check++; } else { canOpen = false; }

            if (rm == room.kitchen && mission != null)
                if (mission.KitchenOpen) { check++; } else { canOpen = false; }
        }

        if (canOpen)
        {
            // When the open and closed positions are equal, the door swings to openRotation;
            // otherwise it slides to openPosition.
            if (openPosition == closePosition)
            {
                transform.localRotation = Quaternion.Euler(openRotation);
            }
            else
            {
                transform.localPosition = openPosition;
            }
        }

    }

    // Use this for initialization
    void Start()
    {

    }
}
