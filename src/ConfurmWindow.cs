/*
 * Dialog that shows a title, description and price and runs a caller's action on its button; Set
 * fills it and rewires the button, and clicking or pressing Return hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfurmWindow : MonoBehaviour {
    public string str;

    public UILabel _title;
    public UILabel _discription;
    public UILabel _price;
    public UIEventTrigger btn;
    public string Title { get { return _title.text; } set { _title.text = value; } }
    public string Discription { get { return _discription.text; } set { _discription.text = value; } }
    public string Price { get { return _price.text; } set { _price.text = value; } }

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    // Return only hides the window; the button's action does not run.
	    if( Input.GetKeyDown(KeyCode.Return) )
        {
            Close();
        }
	}

    public void Set(EventDelegate Act, string title, string discription, string price )
    {       
        // Clearing first drops delegates from an earlier Set, so a reused window runs only the
        // newest action.
        btn.onClick.Clear();
        Title = title;
        Discription = discription;
        Price = price;
        btn.onClick.Add( Act );
        // Added with Act, so each click also hides the window.
        btn.onClick.Add(new EventDelegate(Close));
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
