/*
 * Adds score to the game controller's score_count once, on the first collision with an object
 * tagged "Flo".
 */
using UnityEngine;

public class item2 : MonoBehaviour
{

    public gamecontroller gc;

    public int score = 1;

    private bool scored;

    void OnCollisionEnter(Collision col)
    {
        if (col.transform.tag == "Flo")
        {

            if (!scored)
                gc.score_count += score;


            scored = true;
        }
    }
}
