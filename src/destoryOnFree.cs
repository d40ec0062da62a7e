/*
 * Deactivates this object at start when Shop.isPaid is set.
 */
using UnityEngine;

public class destoryOnFree : MonoBehaviour
{
    public destoryOnFree()
    {
    }

    void Start()
    {
        if (Shop.isPaid)
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
    }
}
