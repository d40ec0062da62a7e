/*
 * Lets the player drag this object horizontally with the mouse and, on release, glides it in the
 * swipe direction at a decaying speed, keeping its local x within plus or minus its start x. A
 * TweenPosition runs for up to three seconds and is switched off when that time runs out or on the
 * first click. The static once flag, set only by the object named Sprite_1, turns that tween off
 * in Start for every later instance.
 */
using UnityEngine;

public class drag_obj : MonoBehaviour {
	public float prevposx;
	public float posx;
	public float elseStartPos;
	Vector3 start_pos;
	public float timer;
	public float dragSpeed;
	float twintime = 3;
	static bool once=false;

	void Start () {
		if (once) {
			GetComponent<TweenPosition>().enabled = false ;
		}
		start_pos = transform.localPosition;
		transform.GetComponent <UITexture>().SetAnchor(null,0,0, 0,0);
	}
	
	void Update () {

		if (twintime >0)
			twintime-= Time.deltaTime; 



		// Outside ±5 the timer decays toward zero at 150 per second, so a glide starting at 100
		// stops after about 0.63 seconds.
		if (timer > 5)
			timer-=Time.deltaTime*150;
		
		if (timer <-5)
			timer+=Time.deltaTime*150;
	
	
			if (twintime <=0 ){
				GetComponent<TweenPosition>().enabled = false ;
					if (this.transform.name == "Sprite_1"){
						once = true;
					}
			}

		

		if (Input.GetMouseButtonDown(0)) {
			prevposx = Input.mousePosition.x;
			elseStartPos = this.transform.position.x;
			GetComponent<TweenPosition>().enabled = false ;
				if (this.transform.name == "Sprite_1"){
					once = true;
				}

		}

		if (Input.GetMouseButton(0)) {
			posx = Input.mousePosition.x;
			if (transform.localPosition.x<=start_pos.x){
				if (transform.localPosition.x >=-start_pos.x){
					transform.position = new Vector3(elseStartPos+(posx - prevposx)*dragSpeed, this.transform.position.y, 0);
				}
			}
		}
		
		if (Input.GetMouseButtonUp(0)) 
		{
			if (posx-prevposx<0){
				timer = 100;
			}
			
			if (posx-prevposx>0){
				timer = -100;		
			}
		}
		
		if(timer>5 || timer <-5)
		{
			// At timer 100 this moves 0.0625 units per second along -right.
			this.transform.position -= this.transform.right *timer*6.25f*Mathf.Pow(10, -4)*Time.deltaTime;
		}
		
		if (transform.localPosition.x>start_pos.x){
		transform.localPosition = new Vector3 (start_pos.x,transform.localPosition.y, transform.localPosition.z);
		}
		if (transform.localPosition.x<-start_pos.x){
		transform.localPosition = new Vector3 (-start_pos.x,transform.localPosition.y, transform.localPosition.z);
		}
	}
}
