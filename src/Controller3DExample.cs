/*
 * Moves a CharacterController from joystick or keyboard input relative to the main camera, turns a
 * child model to face the motion, and reacts to tagged trigger zones. Update reads input each
 * frame, then CommonMovementMethod moves the body and restarts RotateCoroutine through
 * FaceDirection. The trigger callbacks set static proximity flags and the pending mission, which
 * other classes can read. They also start or clear the shared Timer and call into jumping,
 * minigameController and the camera clip script. Entering and exiting zones come in pairs, so each
 * zone's exit undoes what its enter or stay did.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]
public class Controller3DExample : MonoBehaviour
{
    /// <summary>
    /// Replaced with ROTATE_SPEED * 0.4 = 6 each time a rotation starts, so the inspector value has
    /// no effect once the player turns.
    /// </summary>
    public float RotateSpeed = 10f; 			// Скорость поворота.
    public float MOVEMENT_SPEED = 5f;
    private const float ROTATE_SPEED =  15.0f;
    /// <summary>
    /// Set to 1.6 before every move in CommonMovementMethod, so the player moves at 1.6 units per
    /// second whatever this is set to.
    /// </summary>
    public float movementSpeed = 5f;
    /// <summary>
    /// If left unassigned, Start takes it from the first child of the gamecontroller's controller
    /// object.
    /// </summary>
    public CNAbstractController MovementJoystick;
    /// <summary>
    /// Holds this frame's input direction after normalizing, so its length is either 0 or 1.
    /// </summary>
    public Vector3 movement = Vector3.zero;     // Направление движения.
    private CharacterController _characterController;
    /// <summary>
    /// The root is moved by the CharacterController, while only the child "Cocoon" is rotated to
    /// face the motion.
    /// </summary>
    private Transform _mainCameraTransform, _transformCache, _playerTransform;
	public bool allowMove, forsazh, develop;
    /// <summary>
    /// Speed given to rigidbodies the controller walks into; it replaces their velocity rather than
    /// adding to it.
    /// </summary>
    private float pushPower = 2.0f;

    /// <summary>
    /// Statics shared with other classes; the stay handlers keep at most one of the three minigame
    /// flags true.
    /// </summary>
    public static bool isNearNpc, isNearCatBattle, isNearMouseRacing, isNearNaperstki;
    /// <summary>
    /// While true, entering an NPC or minigame zone does not start the timer; leaving any of those
    /// zones clears it.
    /// </summary>
    public static bool alreadyStayedOnThisSpot;

    private static System.Collections.Generic.Dictionary<string, int> ki;

    /// <summary>
    /// Set from the Npc when its zone is entered, and cleared when that zone is left.
    /// </summary>
    public static MissionsInLevels currentMissionToStart = null;

    void Start()
    {
        // Statics outlive this instance, so each new controller clears the proximity flags;
        // alreadyStayedOnThisSpot and currentMissionToStart are not reset here.
        isNearNpc = false;
        isNearCatBattle = false;
        isNearMouseRacing = false;
        isNearNaperstki = false;
        allowMove = true;
        if (MovementJoystick == null)
            MovementJoystick = gamecontroller.Instance.controller.transform.GetChild(0).gameObject.GetComponent<CNAbstractController>();
        _characterController = GetComponent<CharacterController>();
        // Camera.main needs a camera tagged MainCamera.
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _transformCache = GetComponent<Transform>();
        _playerTransform = _transformCache.Find("Cocoon");
    }
    void Update()
    {
        // While the time scale is at or below 0.4, for example 0, the Return key is ignored.
        if(Time.timeScale > 0.4f)
            if (Input.GetKeyDown(KeyCode.Return))
            {
                gamecontroller.Instance.StartCurrentMission();
            }

		if (allowMove) {
			// The joystick has priority; keyboard axes are read only when both joystick axes are
			// exactly zero.
			movement = new Vector3 (MovementJoystick.GetAxis ("Horizontal"), 0, MovementJoystick.GetAxis ("Vertical"));

			if (movement == Vector3.zero) {
				movement = new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
			}

			// Normalizing removes partial deflection, so (0.3, 0, 0.4) becomes (0.6, 0, 0.8) and
			// any input moves at full speed.
			movement.Normalize ();
		} else
			movement = Vector3.zero;

        if (movement.magnitude > 0.1f)
        {
            CommonMovementMethod(movement);
        }
        else
        {
            // Stopping here halts any turn still in progress as soon as input stops.
            StopCoroutine("RotateCoroutine");
        }
    }

    private void CommonMovementMethod(Vector3 move)
    {
        if (_mainCameraTransform)
        {
            // Makes input camera-relative; dropping y and normalizing again keeps a pitched camera
            // from slowing the player. For example, (0, -0.5, 0.87) becomes (0, 0, 1).
            move = _mainCameraTransform.TransformDirection(move);
            move.y = 0;
            move.Normalize();
            
            FaceDirection(move);

            movementSpeed = 1.6f;

            // Move handles collisions but gets no gravity from this method.
            _characterController.Move(move * movementSpeed * Time.deltaTime); //перемещение игрока
		}
    }

    // Поворачивает игрока, так чтобы он смотрел в заданном направлении
    public void FaceDirection(Vector3 direction)
    {
        StopCoroutine("RotateCoroutine");
        // The coroutine is started by name, and this runs every moving frame, so only one rotation
        // runs and it always aims at the latest direction.
        StartCoroutine("RotateCoroutine", direction);
    }

    // Плавно поворачивает игрока в заданном направлении
    // Останавливается когда игрок смотит в заданном направлении 
    IEnumerator RotateCoroutine(Vector3 direction)
    {
        // A zero vector has no look rotation.
        if (direction == Vector3.zero) yield break;
        RotateSpeed = ROTATE_SPEED* 0.4f;

        Quaternion lookRotation = Quaternion.LookRotation(direction);
        // Lerp with t = deltaTime * 6 closes about 10% of the remaining angle per frame at 60 fps.
        // For a unit direction, the loop ends when 2 - 2cos(angle) <= 0.2, that is within about 26
        // degrees.
        do
        {
            _playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, lookRotation, Time.deltaTime * RotateSpeed);
            yield return null; 
        }
        while ((direction - _playerTransform.forward).sqrMagnitude > 0.2f);
    }

    public float GetCurrentSpeed()
    {
        // Returns 1 while there is any input and 0 otherwise.
        return movement.magnitude;
    }

    #region triggers and collisions

    void RespawnNearPool()
    {
        // Looks up the respawn object by name on each call, so it must exist in the scene.
        transform.position = GameObject.Find("respawnAfterWater").transform.position;
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Rigidbody body = hit.collider.attachedRigidbody;
        //no rigidbody
        if (body == null || body.isKinematic)
            return;
        // Only a straight-down move has y equal to -1, such as landing on a body.
        if (hit.moveDirection.y <= -1)
        {
            // (0.6, -0.5, 0) normalized is about (0.77, -0.64, 0), which gives a velocity of about
            // (1.54, -1.28, 0).
            Vector3 downPush = new Vector3(0.6f, -1 * 0.5f);
                Vector3 downPushDir = downPush / downPush.magnitude;
            body.velocity = downPushDir * pushPower;
        }
        else
        {
            //pushdir - direction
            Vector3 pushDir = body.position - transform.position;
            // Pushes the body directly away from the player's position.
            Vector3 pushDirNormalized = pushDir / pushDir.magnitude;
            // If you know how fast your character is trying to move,
            // then you can also multiply the push velocity by that.

            // Apply the push
            body.velocity = pushDirNormalized * pushPower;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        switch (col.tag)
        {
            case "npc":
                isNearNpc = true;

                // A mission is taken from the NPC only when none is running and the spot has not
                // been used yet; the timer is then given StartCurrentMission to call.
                if (!AllMissions.isMissionActiveNow && !alreadyStayedOnThisSpot)
                {
                    currentMissionToStart = col.GetComponent<Npc>().GetMissionFromNpc();
                    AllMissions.currentNpcOfMission = col.GetComponent<Npc>();
                    Timer.instance.actionWithTimerCount(gamecontroller.Instance.StartCurrentMission);
                }
                
                break;
           
            case "pool":
                // The respawn runs through the minigame fade, with 0.3f passed as its time.
                minigameController.instance.ActionWithFading(RespawnNearPool, 0.3f);
			break;
            case "jump":
				jumping.Instance.onPress ();
                break;
            case "downCamera":
                // Lowered while inside this zone; exiting restores it to 0.65.
                ProtectCameraFromWallClip.newPivotY = 0.25f;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Stay runs on every physics step inside the zone, so the timer call repeats until a mission
    /// is active or alreadyStayedOnThisSpot is set.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        switch (col.tag)
        {
            case "catBattle":
                isNearCatBattle = true;

                isNearMouseRacing = false;
                isNearNaperstki = false;

                if (!alreadyStayedOnThisSpot)
                    if (!AllMissions.isMissionActiveNow)
                    {
                        Timer.instance.actionWithTimerCount(minigameController.instance.ShowMinigameMenu);
                    }
                break;
            case "mouseRacing":
                isNearMouseRacing = true;
                isNearNaperstki = false;
                isNearCatBattle = false;
                if (!alreadyStayedOnThisSpot)
                    if (!AllMissions.isMissionActiveNow)
                        Timer.instance.actionWithTimerCount(minigameController.instance.ShowMinigameMenu);
                break;
            case "naperstki":
                isNearNaperstki = true;
                isNearMouseRacing = false;
                isNearCatBattle = false;
                if (!alreadyStayedOnThisSpot)
                    if (!AllMissions.isMissionActiveNow)
                        Timer.instance.actionWithTimerCount(minigameController.instance.ShowMinigameMenu);
                break;
            case "batut":
                // Called on every physics step while on the trampoline; exiting calls
                // batutJump_off.
                jumping.Instance.batutJump();
                break;
            default: break;
        }
    }
    void OnTriggerExit(Collider col)
    {
        switch (col.tag)
        {
            case "npc":
                // Leaving an NPC clears every proximity flag, stops the timer and drops the
                // pending mission.
                isNearNpc = false;
                isNearCatBattle = false;
                isNearMouseRacing = false;
                isNearNaperstki = false;
                Timer.instance.clearTimerAndStop();
                alreadyStayedOnThisSpot = false;
                currentMissionToStart = null;

                break;
            case "catBattle":
                // The minigame exits leave currentMissionToStart unchanged.
                isNearCatBattle = false;
                isNearMouseRacing = false;
                isNearNaperstki = false;

                Timer.instance.clearTimerAndStop();
                alreadyStayedOnThisSpot = false;
                break;
            case "mouseRacing":
                isNearCatBattle = false;
                isNearMouseRacing = false;
                isNearNaperstki = false;

                Timer.instance.clearTimerAndStop();
                alreadyStayedOnThisSpot = false;

                break;
            case "naperstki":
                isNearCatBattle = false;
                isNearMouseRacing = false;
                isNearNaperstki = false;

                Timer.instance.clearTimerAndStop();
                alreadyStayedOnThisSpot = false;

                break;

            case "downCamera":
                ProtectCameraFromWallClip.newPivotY = 0.65f;
                break;
            case "batut":
                jumping.Instance.batutJump_off();
                break;
			case "jump":
				// Pairs with onPress from OnTriggerEnter.
				jumping.Instance.onRelease ();
                break;
            default:
                break;
        }
    }
    #endregion



    
}
