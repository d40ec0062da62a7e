using UnityEngine;

/// <summary>
/// Shows the localized word for "Level" followed by the number set in the inspector.
/// </summary>
public class localizeLevel : MonoBehaviour
{
    public int level;
    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<UILabel>().text = Localizator.GetString("Level") + " " + level;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
