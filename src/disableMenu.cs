using UnityEngine;
using UnityEngine.SceneManagement;

public class disableMenu : MonoBehaviour
{
    /// <summary>
    /// The instance.
    /// </summary>
    public static disableMenu Instance;
    public GameObject top;
    public GameObject bottom;
    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // Need initialize instance for access to static class.
        if (Instance == null)
        {
            // Only the first instance is kept. Later copies still work on their own fields but
            // can't be reached through Instance.
            Instance = this;
        }
    }

    /// <summary>
    /// Raises the enable event.
    /// </summary>
    void OnEnable()
    {
        // The menu comes back when an interstitial ad closes. Unsubscribing in OnDisable stops a
        // disabled object from getting the callback.
        AMEvents.Ad.Interstitial.Closed += Vkluchit;
    }

    /// <summary>
    /// Raises the disable event.
    /// </summary>
    void OnDisable()
    {
        AMEvents.Ad.Interstitial.Closed -= Vkluchit;
    }

    /// <summary>
    /// Hide menu.
    /// </summary>
    public void Otklychit()
    {
        var scene = SceneManager.GetActiveScene().name;
        // Only acts in the menu scene. Both capitalisations of the scene name are accepted.
        if (scene == "Menu" || scene == "menu")
        {
            top.SetActive(false);
            bottom.SetActive(false);
        }
    }

    /// <summary>
    /// Show menu.
    /// </summary>
    public void Vkluchit()
    {
        var scene = SceneManager.GetActiveScene().name;
        if (scene == "Menu" || scene == "menu")
        {
            top.SetActive(true);
            bottom.SetActive(true);
        }
    }
}
