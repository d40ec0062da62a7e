/*
 * Drives a rigidbody player from a CNJoystick with tank-style controls: vertical input pushes
 * along this object's forward, and horizontal input adds torque about Y. Update queues a jump that
 * the next physics step applies. Two line casts toward ground markers decide grounding, which
 * switches the rotation constraints and the animator's turn, back, move and jump flags. A third
 * cast toward wch1 blocks the Move flag at walls, and OnJump lets other scripts react to each
 * jump.
 */
using System;
using UnityEngine;

public class movement : MonoBehaviour 
{
    public GameObject Player;
    public Animator anim;
    public CNJoystick joystick;

    public GameObject gch1;
    public GameObject gch2;
    public GameObject wch1;

    public bool isw;

    private bool isg1, isg2;
    private float moveVertical = 0;
    private float moveHorizontal = 0;
    private float jumpVertical = 0f;
    public float speed = 5;
    public float rotation = 10;
    public float jump = 10;
    public bool isGrounded = true;
    public static System.Action OnJump = delegate { };
    private bool jumping;

    /// <summary>
    /// Called by a UI button; Update consumes the press.
    /// </summary>
    public void onPress()
    {
        jumping = true;
    }

    public void onRelease()
    {
        jumping = false;
    }

    // Update is called once per frame
    void Update()
    {
        CDebug.Log(transform.name);
        if (isGrounded)
        {
            // A jump is accepted only while grounded, and the button press is consumed so one
            // press gives one jump.
            if ((Input.GetKeyDown(KeyCode.Space) || jumping))
            {
                jumping = false;
                Debug.LogError("JUMPINGIGNIGN ");
                OnJump();
                // Queued for FixedUpdate, which applies it once and resets it.
                jumpVertical = 1f;
                anim.SetBool("Jump", true);
            }
        }
    }

    void FixedUpdate()
    {
        // Any time scale other than 1, such as a pause, zeroes the input.
        if (Time.timeScale == 1f)
        {
            moveHorizontal = joystick.GetAxis("Horizontal");
            moveVertical = joystick.GetAxis("Vertical");
        }
        else
        {
            moveHorizontal = 0;
            moveVertical = 0;
        }
        
        isg1 = Physics.Linecast(Player.transform.position, gch1.transform.position);
        isg2 = Physics.Linecast(Player.transform.position, gch2.transform.position);
        isw = Physics.Linecast(Player.transform.position, wch1.transform.position);

        // Grounded when either marker line hits a collider. On the ground only X and Z rotation
        // are frozen so the torque can turn the player; in the air all rotation is frozen.
        if ((isg1 == true || isg2 == true))
        {
            isGrounded = true;
            anim.SetBool("Jump", false);
            anim.SetBool("isGrounded", true);
            Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
        }
        else
        {

            isGrounded = false;
            anim.SetBool("isGrounded", false);
            anim.SetBool("TurnRight", false);
            anim.SetBool("TurnLeft", false);
            anim.SetBool("BackRight", false);
            anim.SetBool("BackLeft", false);
            anim.SetBool("Move", false);
            Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        }

        //Okrugl
        if (moveVertical > 0)
        {
            // While moving forward, any sideways input is pushed to full ±1 so the turning torque
            // is at its maximum; for example, 0.3 becomes 1.
            if (moveHorizontal > 0)
            {
                moveHorizontal = 1;
            }


            if (moveHorizontal < 0)
            {
                moveHorizontal = -1;
            }
        }

        if (isGrounded)
        {
            if (moveVertical > 0)
            {
                // Forward input sets the velocity at full speed and backward input at half: -0.6
                // with speed 5 gives 1.5 along -forward. With no vertical input the velocity is
                // left as it is.
                Player.GetComponent<Rigidbody>().velocity = transform.forward * moveVertical * speed;
            }

            if (moveVertical < 0)
            {
                Player.GetComponent<Rigidbody>().velocity = transform.forward * moveVertical * speed * 0.5f;
            }

            // Torque is horizontal input times rotation, for example 1 × 10 = 10 about Y.
            Player.GetComponent<Rigidbody>().AddTorque(0f, moveHorizontal * rotation, 0f);

            // The checks below run in order, so a later match overrides flags set by an earlier
            // one.
            if (moveVertical < 0.2f && moveVertical > -0.9f && moveHorizontal > 0)
            {
                anim.SetBool("TurnRight", true);
                anim.SetBool("TurnLeft", false);

            }

            if (moveVertical < 0.2f && moveVertical > -0.3f && moveHorizontal < 0)
            {
                anim.SetBool("TurnRight", false);
                anim.SetBool("TurnLeft", true);
                anim.SetBool("BackRight", false);
                anim.SetBool("BackLeft", false);
            }

            if (moveVertical < 0.2f && moveVertical > -0.3f && moveHorizontal < 0)
            {
                anim.SetBool("TurnRight", false);
                anim.SetBool("TurnLeft", true);
                anim.SetBool("BackRight", false);
                anim.SetBool("BackLeft", false);

            }

            if (moveHorizontal >= 0 && moveHorizontal < 0.5 && moveVertical < 0)
            {
                anim.SetBool("BackRight", true);
                anim.SetBool("BackLeft", false);
                anim.SetBool("TurnRight", false);
                anim.SetBool("TurnLeft", false);
            }

            if (moveHorizontal < 0 && moveHorizontal > -0.5 && moveVertical < 0)
            {
                anim.SetBool("BackRight", false);
                anim.SetBool("BackLeft", true);
                anim.SetBool("TurnRight", false);
                anim.SetBool("TurnLeft", false);
            }

            // No sideways input clears every turn and back flag.
            if (moveHorizontal == 0)
            {
                anim.SetBool("TurnRight", false);
                anim.SetBool("TurnLeft", false);
                anim.SetBool("BackRight", false);
                anim.SetBool("BackLeft", false);
            }

            // Forward input clears the turn flags and shows Move unless the wch1 wall cast hits
            // something.
            if (moveVertical > 0)
            {

                anim.SetBool("BackRight", false);
                anim.SetBool("BackLeft", false);
                anim.SetBool("TurnRight", false);
                anim.SetBool("TurnLeft", false);


                if (isw == false)
                {
                    anim.SetBool("Move", true);
                }
                else
                {
                    anim.SetBool("Move", false);
                }

            }
            else
            {

                anim.SetBool("Move", false);

            }
        }
        // Applied outside the grounded check with the default force mode. jumpVertical is 1 only
        // in the step after a jump, so jump 10 gives a force of 10 once before it resets.
        Player.GetComponent<Rigidbody>().AddForce(0, jumpVertical * jump, 0);
        jumpVertical = 0f;

    }

}
