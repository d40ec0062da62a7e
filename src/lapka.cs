using UnityEngine;

/// <summary>
/// Holds the store link of the app in a static field; the button opens it.
/// </summary>
public class lapka : MonoBehaviour
{
    public static string urlCurrentApp = "https://store.example/app/id0000000000";

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void onButtonDown()
    {
        Application.OpenURL(urlCurrentApp);
    }
}
