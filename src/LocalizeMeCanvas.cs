using UnityEngine;

/// <summary>
/// Replaces the Unity UI Text with the localized string, using its current text as the key.
/// </summary>
public class LocalizeMeCanvas : MonoBehaviour {
    UnityEngine.UI.Text Text;

	// Use this for initialization
	void Start () {
        Localize();
    }
	
	// Update is called once per frame
	void Update () {	
	}
    private void Localize()
    {
        Text = gameObject.GetComponent<UnityEngine.UI.Text>();
        Text.text = Localizator.GetString(Text.text);
    }
}
