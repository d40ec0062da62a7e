/*
 * Drives the cat selection carousel. This object slides until the current platform lines up with
 * the camera on x, and keys or touch swipes move or spin the platforms. In the cloak and hat menu
 * states, the same next and previous calls go to DressScript instead. current is the index into
 * catsPlatforms and Cats.cats that CheckBuy, CheckNext, CheckPrev and Cats.buyCurrent read.
 */
using UnityEngine;
using System.Collections;

public class Cats3DMove : MonoBehaviour
{
		public static Cats3DMove Instance;
		public int current;
		public Camera cam;
		public Transform[] catsPlatforms = new Transform[9];
	Vector3 target;

	void Start ()
	{
            Instance = this;
			current = PlayerPrefs.GetInt ("Selected", 0);
			// This offset is taken before catsPlatforms is replaced below, so it uses the
			// inspector-assigned array.
			Vector3 offset = new Vector3 ((cam.transform.position.x - catsPlatforms [current].transform.position.x), 0);
			target = transform.transform.position + offset;
		// ShowButtons gets true only when the first cat is selected.
		if (current > 0) {
			Debug.Log ("ERROROROORORO THIS IS NOT FIRST");
			DressScript.instance.ShowButtons (false);
		} else {
			DressScript.instance.ShowButtons (true);
		}

		// From here on, moves and rotations use the transforms returned by
		// potentScript.GetChildren for this object.
		catsPlatforms = potentScript.GetChildren(gameObject.transform,"Player");

		}
	
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.D) || Input.GetKeyDown (KeyCode.RightArrow))
						MoveNext ();
		if (Input.GetKeyDown (KeyCode.A) || Input.GetKeyDown (KeyCode.LeftArrow))
						MovePrev ();
		
		// A one-finger drag spins every platform about y, opposite to the finger's horizontal
		// delta; a 12-pixel move right turns them by -12 degrees.
		if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Moved)
		{
			foreach (Transform item in catsPlatforms) {
				item.Rotate(new Vector3 (0,-Input.touches [0].deltaPosition.x,0));
			}
		}

		// Each frame covers 10% of the remaining distance to target, so the slide eases out as it
		// nears the platform.
		transform.position = Vector3.Lerp (transform.position, target, 0.1f);
	}

	/// <summary>
	/// Turns the current platform back toward Euler (0,0,1) with rotator off. It stops once
	/// the angle between the two Euler vectors, each angle taken from -180 to 180 so a turn just
	/// below zero is near zero, is within 10 degrees.
	/// </summary>
	public IEnumerator ZeroRotate()
	{
		Quaternion zero =  Quaternion.Euler(new Vector3(0,0,1));
		Transform platform = catsPlatforms [this.current];
		// Every platform's rotator stays disabled while the lerp runs and is enabled again only
		// after the loop ends.
		EnableRotation (false);
		float angle = Vector3.Angle (Wrapped (platform.localEulerAngles), zero.eulerAngles);
		// The loop runs once per frame with a factor of Time.deltaTime * 5, which is about 8% of
		// the gap per frame at 60 fps.
		while (Mathf.Abs(angle) > 10.0f) {
			platform.rotation = Quaternion.Lerp (platform.rotation, zero, Time.deltaTime * 5);
			angle = Vector3.Angle (zero.eulerAngles, Wrapped (platform.localEulerAngles));
			yield return 0;
		}
		EnableRotation (true);
	}

	static Vector3 Wrapped (Vector3 euler)
	{
		// Mathf.DeltaAngle maps 350 to -10, so a platform turned slightly negative compares as
		// close to zero.
		return new Vector3 (Mathf.DeltaAngle (0, euler.x), Mathf.DeltaAngle (0, euler.y), Mathf.DeltaAngle (0, euler.z));
	}

	void EnableRotation(bool enable)
	{
		foreach (Transform item in catsPlatforms) {
			item.GetComponent<rotator>().enabled = enable;
		}
	}

	public void MoveNext (){
		// In the Cats state, current stops at the last platform, and each step moves target and
		// resets the new platform's rotation.
		if (DressScript.instance.dressMenuState == DressScript.DressMenuState.Cats) {
			if (current < catsPlatforms.Length - 1) {
				current++;
				Vector3 offset = new Vector3 ((cam.transform.position.x - catsPlatforms [current].transform.position.x), 0);			
				target = transform.transform.position + offset;
		
				if (current > 0) {
					DressScript.instance.ShowButtons (false);	
				} else {
					DressScript.instance.ShowButtons (true);
				}
				StartCoroutine (ZeroRotate ());
			}
		}
		if (DressScript.instance.dressMenuState == DressScript.DressMenuState.Cloak) {
			DressScript.instance.NextCloth();		
		}
		if (DressScript.instance.dressMenuState == DressScript.DressMenuState.Hat) {
			DressScript.instance.NextCloth();		
		}
	}

	public void MovePrev (){
		if (DressScript.instance.dressMenuState == DressScript.DressMenuState.Cats) {
			if (current > 0) {
				current--;
				Vector3 offset = new Vector3 ((cam.transform.position.x - catsPlatforms [current].transform.position.x), 0);
				target = transform.transform.position + offset;
		
				if (current > 0) {
					DressScript.instance.ShowButtons (false);	
				} else {
					DressScript.instance.ShowButtons (true);
				}
			}
			// Unlike MoveNext, the rotation reset runs here even when current is already 0.
			StartCoroutine (ZeroRotate ());
		}
		if (DressScript.instance.dressMenuState == DressScript.DressMenuState.Cloak) {
			DressScript.instance.PrevCloth();		
		}
		if (DressScript.instance.dressMenuState == DressScript.DressMenuState.Hat) {
			DressScript.instance.PrevCloth();		
		}
	}
	/// <summary>
	/// Uses the same bounds as MoveNext and MovePrev, so the arrow scripts hide an arrow exactly
	/// when a move would do nothing.
	/// </summary>
	public bool HasNext(){
		if (current < catsPlatforms.Length - 1) {
			return true;

		} else {
			return false;
		}
	}

	public bool HasPrev(){
		if(current > 0){
			return true;
		}else{
			return false;
		}
	}

	public int GetCurrent(){
		return current;
	}

	public void animSelectLvl(){
	}
}
