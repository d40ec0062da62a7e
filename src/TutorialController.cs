/*
 * Runs the opening tutorial. Start makes the joystick pulse and hides vasa, finish and the jump
 * button. Update then keeps the gamecontroller timer at 90, and on the first click or key press it
 * stops the pulse and reveals vasa and the jump button.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {


    public GameObject joystick;
    public GameObject jump_button;
    public GameObject vasa;
    public GameObject win;
    public GameObject mac;
    public GameObject finish;

    bool first_click = true;

    /// <summary>
    /// Awake runs before Start, so the jump button is found before Start disables and hides it.
    /// </summary>
    void Awake()
    {        
        if (jump_button == null)
        {
            jump_button = GameObject.Find("jump");
        }
    }

    void Init()
    {
    }

    void Start()
    {
        if (joystick == null)
        {
            joystick = gamecontroller.Instance.jostick;
        }
        joystick.GetComponent<TweenScale>().enabled = true;
        joystick.transform.GetChild(1).GetComponent<TweenPosition>().enabled = true;

        vasa.SetActive(false);
        finish.SetActive(false);

        jump_button.GetComponent<Collider>().enabled = false;
        jump_button.GetComponent<UISprite>().alpha = 0f;
    }

    void Update()
    {
        // This is written every frame, so the timer cannot run down during the tutorial.
        GetComponent<gamecontroller>().timer = 90;

        if (Input.GetMouseButtonDown(0)  ||  Input.anyKeyDown)
        {
            if (first_click == true)
            {
                joystick.GetComponent<TweenScale>().enabled = false;
                joystick.transform.GetChild(1).GetComponent<TweenPosition>().enabled = false;            	
                first_click = false;
                vasa.SetActive(true);

                jump_button.GetComponent<Collider>().enabled = true;
                jump_button.GetComponent<UISprite>().alpha = 1f;
            }
        }
    }
}
