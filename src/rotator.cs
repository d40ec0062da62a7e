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
		// With koeff 0.1 this turns 18 degrees per second at any frame rate.
		transform.Rotate(Vector3.up*90*Time.deltaTime*2*koeff);
	}
}
