/*
 * Keeps the cat's movement state and animation in step with Controller3DExample. Each frame the
 * state becomes run, walk or stay from the controller's speed and forsazh flag, and a line cast
 * between two marker objects decides whether the cat is grounded. In each physics step, while the
 * cat is grounded, the animator's Move flag follows whether the controller's movement vector has
 * any X or Z.
 */
using UnityEngine;

public class move_script : MonoBehaviour 
{
    public bool isw;
    public bool isgrounded;

    public Animator anim;
    public CNJoystick joystick;
    public GameObject wch1;
    public GameObject gchs;
    public GameObject gch;
	public Controller3DExample controller;

    public Material mat;

    public SkinnedMeshRenderer MeshRend;

    private bool runing;

    private float moveVertical, moveHorizontal;

    public catState state;

    public enum catState
    {
        stay,
        walk,
        run,
        jump,
        drat,
		pi
    }

    void Start()
    {
        if (joystick == null)
        {
            // Falls back to the joystick on the first child of the game controller's controller
            // object.
            joystick = gamecontroller.Instance.controller.transform.GetChild(0).gameObject.GetComponent<CNJoystick>();
        }

        if (anim == null)
        {
            anim = gameObject.transform.GetChild(0).gameObject.GetComponent<Animator>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (controller.GetCurrentSpeed() > 0)
        {
            if (controller.forsazh)
            {
                state = catState.run;
            } else
            {
                state = catState.walk;
            }
        }
        else
        {
            state = catState.stay;
        }
        // Linecast is true when any collider crosses the segment between the two markers;
        // FixedUpdate uses the result.
        isgrounded = Physics.Linecast(gchs.transform.position, gch.transform.position);
    }

    void FixedUpdate()
    {


        isw = Physics.Linecast(gameObject.transform.position, wch1.transform.position);

        if (isgrounded)
        {
            // The input the cat moves by: the joystick, or the keys while it is still.
            moveHorizontal = controller.movement.x;
            moveVertical = controller.movement.z;
            if (moveVertical != 0 || moveHorizontal != 0)
            {
                anim.SetBool("Move", true);
            }
            else
            {
                anim.SetBool("Move", false);
            }

        }
    }


}
