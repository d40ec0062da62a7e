/*
 * On each frame, shows the first child while AboveSofa.above is true and hides it otherwise; only
 * while the child is shown does R call interfaceController's Drat.
 */
using UnityEngine;
public class dratController : MonoBehaviour
{
    public dratController() { }

    void Update()
    {
        if (AboveSofa.above == true)
        {
            EnableElements();
        }
        else
        {
            DisableElements();
        }
    }

    void EnableElements()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        if (Input.GetKeyDown(KeyCode.R))
        {
            interfaceController.getInstance().Drat();
        }
    }

    void DisableElements()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
