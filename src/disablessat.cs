using UnityEngine;

public class disableSsat : MonoBehaviour
{
    GameObject obj;

    public disableSsat() { }

    void Start()
    {
        // Needs at least one child; GetChild(0) throws otherwise.
        obj = transform.GetChild(0).gameObject;
    }

    void Update()
    {
    }

    void Check()
    {
    }
}
