/*
 * Drives the cheese button. When it is idle, E triggers interfaceController's cheese click, and
 * CheeseOnScene fills the sprite and disables the collider. Update then drains the fill over 10 s,
 * after which a gray overlay drains over 60 s before the collider is enabled again.
 * CheeseOutOfScene jumps straight to that cooldown.
 */
using UnityEngine;

public class enableCheese : MonoBehaviour
{
    public GameObject graySpriteObj;
    public UISprite spr;
    public UISprite graySpr;
    BoxCollider col;

    /// <summary>
    /// The button is idle only when both flags are false; E is ignored in either of the other
    /// states.
    /// </summary>
    bool cheeseActive = false;
    bool coolingDown = false;

    public static enableCheese Instanse;

    public enableCheese() { }


    void Start()
    {
        Instanse = this;
        graySpr = graySpriteObj.GetComponent<UISprite>();
        graySpr.enabled = false;
        spr = gameObject.GetComponent<UISprite>();
        col = gameObject.GetComponent<BoxCollider>();
    }

    void Update()
    {
        if ((cheeseActive == false) && (coolingDown == false) && Input.GetKeyDown(KeyCode.E))
		{
		    interfaceController.getInstance().OnCheeseClick();
		}
        if (cheeseActive == true)
        {
            // Drains 1/10 per second, so the fill goes from full to empty in 10 s.
            spr.fillAmount -= Time.deltaTime / 10;

            if (spr.fillAmount <= 0)
            {
                coolingDown = true;
                cheeseActive = false;
                graySpr.fillAmount = 1;
            }
        }

        if (coolingDown == true)
        {
            // Drains 1/60 per second, so the cooldown lasts 60 s.
            graySpr.fillAmount -= Time.deltaTime / 60;
            if (graySpr.fillAmount <= 0)
            {
                col.enabled = true;
                coolingDown = false;
                graySpr.fillAmount = 0;
                graySpr.enabled = false;
            }
        }
    }
    public void CheeseOnScene()
    {
        cheeseActive = true;
        // Looks the collider up again and skips disabling it if none is found.
        col = transform.gameObject.GetComponent<BoxCollider>();
        if (col != null)
        {
            col.enabled = false;
        }
        spr.fillAmount = 1;
    }

    public void CheeseOutOfScene()
    {
        cheeseActive = false;
        coolingDown = true;
        graySpr.enabled = true;
        graySpr.fillAmount = 1;
        spr.fillAmount = 1;

    }
}
