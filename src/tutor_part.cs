/*
 * Tutorial trigger zone. It disables itself when TutorialDone is 1. When the Player enters it, it
 * shows finish and makes the jump button visible and clickable.
 */
using UnityEngine;

public class tutor_part : MonoBehaviour
{
    public GameObject finish;    
    public GameObject jump_button;

    void Start()
    {
        if (PlayerPrefs.GetInt("TutorialDone", 0) == 1)
        {
            gameObject.SetActive(false);
        }
        if(jump_button == null)
        {            
            jump_button = GameObject.Find("jump");
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            finish.SetActive(true);
            jump_button.GetComponent<Collider>().enabled = true;
            jump_button.GetComponent<UISprite>().alpha = 1f;
        }      
    }
}
