/*
 * Runs the pee button, which is shown while aboveTapki.isAboveTapki is set. When the button is
 * usable, C or StartPissat plays the loop sound and runs NachatSsat. That coroutine raises the
 * start events, tells gamecontroller and the animation, empties the fill and disables the
 * collider, then raises onEndPissatButton after duration seconds. Update refills the sprite over
 * 10 s before the button can be used again.
 */
using UnityEngine;
using System.Collections;


public class enableOnTapki : MonoBehaviour {

    BoxCollider col;
    UISprite spr;
    public float sec;
    public float duration;

    bool recharging;

    /// <summary>
    /// Initialised with empty delegates so they can be raised with no subscriber.
    /// </summary>
    public static event simpleDelegate onStartPissatButton = delegate () { };
    public static event simpleDelegate onEndPissatButton = delegate () { };
    public static System.Action OnPee = delegate () { };

    public delegate void simpleDelegate();

    void Start()
    {
        col = gameObject.GetComponent<BoxCollider>();
        spr = gameObject.GetComponent<UISprite>();
    }

    void Update()
    {
        if(recharging == true)
        {
            // Refills 1/10 per second, so an empty fill recharges in 10 s.
            spr.fillAmount += Time.deltaTime / 10;
            if(spr.fillAmount >= 1)
            { recharging = false; }
        }

        if ((aboveTapki.isAboveTapki) == true)
        {
            if(recharging == false)
            { 
                col.enabled = true;
                transform.GetChild(0).gameObject.SetActive(true);
                if (Input.GetKeyDown(KeyCode.C))
                {
                    StartPissat();
                }
            }
            spr.enabled = true;
        }
        else
        {
            // Raised on every frame spent away from the slippers, not only once.
            if(onEndPissatButton != null)
            {
                onEndPissatButton();
            }
            col.enabled = false;
            spr.enabled = false;
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    public void StartPissat()
    {
        StartCoroutine(NachatSsat());
        SoundPlayer.Instance.Play("2cat_piss_loop", 1);
    }

    public IEnumerator NachatSsat()
    {
        if (onStartPissatButton != null)
        {
            onStartPissatButton();
        }
        OnPee();
        gamecontroller.Instance.Nassal();
        animation_script.Instance.Ssat();
        recharging = true;
        col.enabled = false;
        // Emptying the fill, together with recharging, starts the recharge handled in Update.
        spr.fillAmount = 0;
        yield return new WaitForSeconds(duration);
        onEndPissatButton();
    }
}
