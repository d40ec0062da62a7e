/*
 * Logs an error each time this object is enabled or disabled, giving its name.
 */
using UnityEngine;

public class debugEnableDisable : MonoBehaviour {

    void OnEnable()
    {
        Debug.LogError(name + " IS ENABLED");
    }

    void OnDisable()
    {
        Debug.LogError(name + " IS DISABLED");
    }

}
