using UnityEngine;

public class rotator : MonoBehaviour {
	public float koeff=0.1f;
	void Start () {

		// Objects with these tags keep their inspector koeff. All others are forced to 0.1.
		if(tag!="catBattle" && tag!="mouseRacing" && tag!="naperstki" && tag!="chetNechet" && tag!="startMissionParticle")
		{
		koeff =0.1f;
		}

	}
	
	void Update () {
		// With koeff 0.1 and a fixed step of 0.02, this turns 0.36 degrees per frame, about 21.6
		// degrees per second at 60 fps.
		transform.Rotate(Vector3.up*90*Time.fixedDeltaTime*2*koeff);
	}
}
