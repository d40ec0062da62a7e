/*
 * Each time the object is enabled, it shows normal when the internet is available and the store
 * has inited, and shows noEnternet otherwise, so exactly one of the two is active.
 */
using UnityEngine;

public class EnableBtn : MonoBehaviour
{
    public GameObject normal;
    public GameObject noEnternet;
    public EnableBtn()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }

    void OnEnable()
    {
        if (InternetCon.Instance.InternetAviablee && PELLATORStoreManager.Instance.inited)
        {
            normal.SetActive(true);
            noEnternet.SetActive(false);
        }
        else
        {
            normal.SetActive(false);
            noEnternet.SetActive(true);
        }
    }
}
