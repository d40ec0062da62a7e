/*
 * status grows by restoreSpeed per second, and Action resets it to zero only once it has reached
 * 1.
 */
using UnityEngine;

public class Drat : MonoBehaviour
{
    float status;
    public float restoreSpeed;

    public Drat() { }

    public void Action()
    {
        if (status >= 1)
        {
            status = 0;
        }
    }

    void Update()
    {
        status += Time.deltaTime * restoreSpeed;
    }
}
