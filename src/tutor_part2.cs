/*
 * Hides finish at start. Then, on each stay in its trigger, it hides finish for a Tutor-tagged
 * collider and shows it for any other.
 */
using UnityEngine;

public class tutor_part2 : MonoBehaviour
{
    public GameObject finish;

    void Start()
    {        
        finish.SetActive(false);
    }

    void OnTriggerStay(Collider col)
    {
        if (col.tag == "Tutor")
        {
            finish.SetActive(false);
        }

        if (col.tag != "Tutor")
        {
            finish.SetActive(true);
        }
    }
}
