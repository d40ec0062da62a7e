/*
 * Caches its first child in Start, so the object needs at least one child.
 */
using UnityEngine;

public class disableSsat : MonoBehaviour
{
    GameObject child;

    public disableSsat() { }

    void Start()
    {
        child = transform.GetChild(0).gameObject;
    }

    void Update()
    {
    }

    void Check()
    {
    }
}
