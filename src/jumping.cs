/*
 * Holds press state for a jump button: onPress sets jumping_bool and enables the AudioSource,
 * onRelease clears it, and Update disables the source once it stops playing. Instance points to
 * the last one to wake.
 */
using UnityEngine;

public class jumping : MonoBehaviour
{
    public bool jumping_bool;
    public bool batut_jump;
    public AudioSource as1;
    public static jumping Instance;

    void Awake()
    {
        Instance = this;
    }

    public void onPress()
    {
        // A running scale tween is stopped and the scale is reset to 1.
        if (GetComponent<TweenScale>() != null && GetComponent<TweenScale>().enabled)
        {
            GetComponent<TweenScale>().enabled = false;
            transform.localScale = new Vector3(1,1,1);
        }
        if (as1 == null)
        {
            // Found lazily on the first press.
            as1 = gameObject.GetComponent<AudioSource>();
        }

        jumping_bool = true;
        as1.enabled = true;
    }

    public void batutJump()
    {
        batut_jump = true;
        // batut_jump stays true for one second.
        Invoke("batutJump_off", 1f);
    }

    public void batutJump_off()
    {
        batut_jump = false;
    }

    public void onRelease()
    {
        jumping_bool = false;
    }

    void Update()
    {
        if (as1 != null)
        {
            if (!as1.isPlaying)
            {
                as1.enabled = false;
            }
        }
    }

}
