/*
 * Translates a label's text at start, using its current text as the key. Without a UILabel it
 * fills a UI Text with the restore-purchases string, and before the localizer is ready it writes a
 * fixed notice instead.
 */
using UnityEngine;

public class localizeMe : MonoBehaviour {

    UILabel text;
    UnityEngine.UI.Text uiText;

    // Use this for initialization
    void Start () {
        text = gameObject.GetComponent<UILabel>();
        if (Localizator.isInited)
        {
            if (text == null)
            {
                uiText = gameObject.GetComponent<UnityEngine.UI.Text>();
                uiText.text = Localizator.GetString("Restore_Purchases");
            }
            else
            {
                text.text = Localizator.GetString(text.text);
            }
        }
        else
        {
            text.text = "Зайди через loading";
        }
    }
	
	// Update is called once per frame
	void Update () {	
	}
}
