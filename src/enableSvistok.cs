/*
 * Caches the first child in Start and activates it through CheckOpen.
 */
using UnityEngine;

public class enableSvistok : MonoBehaviour
{
    GameObject child;

    public enableSvistok() { }

    void Start()
    {
        child = transform.GetChild(0).gameObject;
        CheckOpen();
    }

    void CheckOpen()
    {
        child.SetActive(true);
    }
}
