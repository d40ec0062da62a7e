using UnityEngine;

public class enableSvistok : MonoBehaviour
{
    GameObject obj;

    public enableSvistok() { }

    void Start()
    {
        obj = transform.GetChild(0).gameObject;
        // The child is always activated on start. Needs at least one child.
        CheckOpen();
    }

    void CheckOpen()
    {
        obj.SetActive(true);
    }
}
