/*
 * Places rows of copies of the fish prefab under the child transforms of container objects, and
 * removes them again. Spawn fills each child of the default container, and SpawnForFinalMission
 * does the same for one of three mission containers picked by number. Delete clears the tagged
 * fish from all four containers. Each row holds count fish spaced dist apart along the child's
 * forward axis, and every fish gets a tag so the delete pass can tell it from other children.
 */
using UnityEngine;

public class FishSpawner : MonoBehaviour
{
    public int count;
    public float dist;

    public GameObject FishPrefab;
    public GameObject defaultFishContainter;
    public GameObject finalMissionNpc1Container;
    public GameObject finalMissionNpc2Container;
    public GameObject finalMissionNpc3Container;

    /// <summary>
    /// Set in Awake, so with several spawners the last one awakened is the one reachable here.
    /// </summary>
    public static FishSpawner instance;

    /// <summary>
    /// The tag given to every spawned fish and checked on deletion; spawning and deleting must use
    /// the same value.
    /// </summary>
    private string fishTag="FishCoin";

    // Use this for initialization
    void Start()
    {
    }


    void Awake()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
    }

    [ContextMenu("CreateFishes")]
    public void Spawn()
    {
        foreach (Transform parent in defaultFishContainter.transform)
        {
            // Shifts back by half the row length. For count 5 and dist 2 the start is 5 units
            // behind the child, and the fish land at -5, -3, -1, 1 and 3 along its forward axis.
            Vector3 startPosition = parent.transform.position - parent.forward * dist * count / 2;
            for (var i = 0; i < count; i++)
            {
                var fish = Instantiate(FishPrefab, Vector3.zero, parent.rotation);
                // The fish has no parent yet, so this local position is a world position; setting
                // the parent next keeps that world position.
                fish.transform.localPosition = startPosition + parent.forward * dist * i;
                fish.transform.parent = parent;
                fish.tag = fishTag;
            }
        }
    }

    public void SpawnForFinalMission(int npcNumber)
    {
        switch (npcNumber)
        {
            // Cases 1 to 3 repeat the default layout on their own container; any other number
            // spawns nothing.
            case 1:
                foreach (Transform parent in finalMissionNpc1Container.transform)
                {
                    Vector3 startPosition = parent.transform.position - parent.forward * dist * count / 2;
                    for (var i = 0; i < count; i++)
                    {
                        var fish = Instantiate(FishPrefab, Vector3.zero, parent.rotation);
                        fish.transform.localPosition = startPosition + parent.forward * dist * i;
                        fish.transform.parent = parent;
                        fish.tag = fishTag;
                    }
                }
                break;
            case 2:
                foreach (Transform parent in finalMissionNpc2Container.transform)
                {
                    Vector3 startPosition = parent.transform.position - parent.forward * dist * count / 2;
                    for (var i = 0; i < count; i++)
                    {
                        var fish = Instantiate(FishPrefab, Vector3.zero, parent.rotation);
                        fish.transform.localPosition = startPosition + parent.forward * dist * i;
                        fish.transform.parent = parent;
                        fish.tag = fishTag;
                    }
                }
                break;
            case 3:
                foreach (Transform parent in finalMissionNpc3Container.transform)
                {
                    Vector3 startPosition = parent.transform.position - parent.forward * dist * count / 2;
                    for (var i = 0; i < count; i++)
                    {
                        var fish = Instantiate(FishPrefab, Vector3.zero, parent.rotation);
                        fish.transform.localPosition = startPosition + parent.forward * dist * i;
                        fish.transform.parent = parent;
                        fish.tag = fishTag;
                    }
                }
                break;
            default:
                break;

        }
    }

    [ContextMenu("DeleteFishes")]
    public void Delete()
    {
        DeleteFishes(defaultFishContainter);
        DeleteFishes(finalMissionNpc1Container);
        DeleteFishes(finalMissionNpc2Container);
        DeleteFishes(finalMissionNpc3Container);
    }

    private void DeleteFishes(GameObject mainContainer)
    {
        // A missing container is skipped, so Delete still runs when some mission containers are
        // unassigned.
        if (mainContainer)
        {
            foreach (Transform parent in mainContainer.transform)
            {
                // Only grandchildren of the container are checked, which is the level where
                // spawning puts the fish; untagged children stay.
                foreach (Transform child in parent)
                {
                    if (child.CompareTag(fishTag))
                    {
                        Destroy(child.gameObject);
                    }
                }
            }
        }
    }
}
