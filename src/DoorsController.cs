/*
 * Opens and closes rooms by showing or hiding door objects for four rooms on the first level, or
 * hands the same work to DoorLoc2Script doors on the second level. InitDoors sets each room's
 * doors from a mission's open flags, and OpenAllDoors opens them all. isSecondLevel picks which
 * set of doors either call touches. Awake stores the component in a static field so other code
 * reaches it through DoorsController.instance.
 */
using UnityEngine;

public class DoorsController : MonoBehaviour {
    /// <summary>
    /// Set in Awake; with several DoorsController objects, the last one to wake is the one stored.
    /// </summary>
    public static DoorsController instance;
    public GameObject[] toiletDoors;
    public GameObject[] bedRoomDoors;
    public GameObject[] dinningRoomDoors;
    public GameObject[] kitchenDoors;
    public DoorLoc2Script[] doorsOf2lvl;
    public bool isSecondLevel;
	// Use this for initialization
	void Awake () {
        instance = this;
	}

    // Update is called once per frame
    void Update () {
	
	}

    public void OpenAllDoors()
    {
        // On the first level an open door is a deactivated GameObject, so opening means
        // SetActive(false).
        if (!isSecondLevel)
        {
            print("ASDHASDJAHSL:KDJHLjk");
            for (int i = 0; i < toiletDoors.Length; i++)
            {
                toiletDoors[i].SetActive(false);
            }
            for (int i = 0; i < bedRoomDoors.Length; i++)
            {
                bedRoomDoors[i].SetActive(false);
            }
            for (int i = 0; i < dinningRoomDoors.Length; i++)
            {
                dinningRoomDoors[i].SetActive(false);
            }
            for (int i = 0; i < kitchenDoors.Length; i++)
            {
                kitchenDoors[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < doorsOf2lvl.Length; i++)
            {
                doorsOf2lvl[i].OpenDoor();
            }
        }
    }

    public void InitDoors(MissionsInLevels mission)
    {
        // A null mission fails this test even on the first level, so it falls to the else branch
        // and each second-level door gets InitDoor(null).
        if (!isSecondLevel&& mission!=null)
        {
            Debug.LogError("INIT DOORS");
            for (int i = 0; i < toiletDoors.Length; i++)
            {
                // A true flag hides the doors and a false one shows them again, so a later call
                // can close a room that an earlier call opened.
                if (mission.WCOpen)
                {
                    toiletDoors[i].SetActive(false);
                }
                else
                {
                    toiletDoors[i].SetActive(true);
                }
            }
            for (int i = 0; i < bedRoomDoors.Length; i++)
            {
                if (mission.BedRoomOpen)
                {
                    bedRoomDoors[i].SetActive(false);
                }
                else
                {
                    bedRoomDoors[i].SetActive(true);
                }
            }
            for (int i = 0; i < dinningRoomDoors.Length; i++)
            {
                if (mission.DiningRoomOpen)
                {
                    dinningRoomDoors[i].SetActive(false);
                }
                else
                {
                    dinningRoomDoors[i].SetActive(true);
                }
            }
            for (int i = 0; i < kitchenDoors.Length; i++)
            {
                if (mission.KitchenOpen)
                {
                    kitchenDoors[i].SetActive(false);
                }
                else
                {
                    kitchenDoors[i].SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < doorsOf2lvl.Length; i++)
            {
                doorsOf2lvl[i].InitDoor(mission);
            }
        }
    }
}
