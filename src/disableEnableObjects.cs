/*
 * Swaps between the shop panel and the menu widget. Start registers the static Instance and hides
 * the panel, and closing the shop plays a click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class disableEnableObjects : MonoBehaviour
{
    [Header("ShowIn Shop")]
    public GameObject shopPanel;
    [Header("HideIn Shop")]
    public GameObject menuWidget;
    public static disableEnableObjects Instance;

    void Start()
    {
        Instance = this;
        shopPanel.SetActive(false);
    }

    void Update()
    {
    }

    public void enableShopPanel()
    {
        shopPanel.SetActive(true);
        menuWidget.SetActive(false);
    }

    public void disableShopPanel()
    {
        shopPanel.SetActive(false);
        menuWidget.SetActive(true);
        SoundPlayer.Instance.PlayClick();
    }
}
