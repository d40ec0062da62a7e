/*
 * Turns swipes from mouse drags and touches into four direction flags, mobR, mobL, mobU and mobD;
 * nothing here clears them once set. Update polls both detectors each frame, treats the W key as
 * an up swipe, turns off the Animation component once mobU is set, and cross-fades to Run when the
 * object is at EndRun.
 */
using UnityEngine;

public class StartRunScript : MonoBehaviour {

	private Vector2 fingerStartPos = Vector2.zero;

	private float  fingerStartTime = 0;

	private bool isSwipe = false;

	/// <summary>
	/// A touch counts as a swipe only if it moves more than 50 pixels and ends under 0.5 s after it
	/// began.
	/// </summary>
	private float minSwipeDist  = 50.0f;

	private float maxSwipeTime = 0.5f;

	public Transform FallDown;
	public Transform EndRun;
	public Transform Up;

	public float speedStandBy;
	public float speedRunning;

	/// <summary>
	/// A mouse drag fires once it passes 45 pixels on either axis from the press point.
	/// </summary>
	private float Sens =45f;
	float startX;
	float nowX;

	float startY;
	float nowY;

	float difX;
	float difY;

	private bool fase1;
	private bool fase2;
	private bool fase3;

	private bool calculate=false;

	private Animation Anima;
	private bool mobR;
	private bool mobL;
	private bool mobU;
	private bool mobD;

	void Start () {
		Anima = GetComponent<Animation>();
	}
	
	void Update () {
	


		SwipeDetectPC();
		SwipeDetectoriOS();
		if(Input.GetKeyDown(KeyCode.W))
		{
			mobU =true;
		}

		if(mobU)
		{
			Anima.enabled =false;
		}
		// Unity's Vector3 equality uses a tiny tolerance, so this holds only when the object sits
		// essentially on EndRun.
		if(transform.position==EndRun.position)
		{
			Anima.CrossFade("Run");
		}
	}

	void SwipeDetectoriOS (){
		if(Input.touchCount > 0){
			foreach(Touch touch in Input.touches) {

				switch (touch.phase){
				case TouchPhase.Began:
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = touch.position;
					break;
				case TouchPhase.Canceled:
					// A cancelled touch clears isSwipe, so its Ended phase is ignored.
					isSwipe = false;
					break;
				case TouchPhase.Ended:
					float gestureTime = Time.time - fingerStartTime;
					float gestureDist = (touch.position - fingerStartPos).magnitude;

					if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist){

						Vector2 direction = touch.position - fingerStartPos;
						Vector2 swipeType = Vector2.zero;

						// The larger axis decides: a move of (80, -30) is a right swipe.
						if(Mathf.Abs(direction.x) > Mathf.Abs(direction.y)){
							swipeType = Vector2.right * Mathf.Sign(direction.x);
						}else{
							swipeType = Vector2.up * Mathf.Sign(direction.y);
						}


						if(swipeType.x != 0.0f){
							if(swipeType.x > 0.0f){
								mobR =true ;

							}else{
								mobL =true ;
							}
						}

						if(swipeType.y != 0.0f){
							if(swipeType.y > 0.0f){
								mobU = true;
							}else{
								mobD = true;
							}
						}
					}
					break;
				}
			}
		}else{
			
		}	}



	void SwipeDetectPC()
	{
		if(Input.GetMouseButtonDown(0))
		{
			startX = Input.mousePosition.x;
			startY = Input.mousePosition.y;
			calculate = true;
		}

		if(Input.GetMouseButton(0) && calculate)
		{
			nowX = Input.mousePosition.x;
			nowY = Input.mousePosition.y;

			difX = nowX - startX;
			difY = nowY - startY;


			// Checks run right, up, left, down, and each match zeroes both differences, so only
			// the first match in a frame counts: a drag of (60, 50) sets mobR only.
			if(difX > Sens) 
			{
				nowX = 0;
				nowY = 0;
				difX = 0;
				difY = 0;
				startX = 0;
				startY = 0;
				calculate=false;
				
				mobR=true;
			}
			if(difY > Sens) 
			{
				nowX = 0;
				nowY = 0;
				difX = 0;
				difY = 0;
				startX = 0;
				startY = 0;
				calculate=false;
				
				mobU=true;
			}
			if(difX < -Sens) 
			{
				nowX = 0;
				nowY = 0;
				difX = 0;
				difY = 0;
				startX = 0;
				startY = 0;
				calculate=false;
				
				mobL=true;
			}
			if(difY < -Sens) 
			{
				nowX = 0;
				nowY = 0;
				difX = 0;
				difY = 0;
				startX = 0;
				startY = 0;
				calculate=false;
				
				mobD=true;
			}


		}
		if(Input.GetMouseButtonUp(0))
		{
			calculate=false;
		}
	
	}


}
