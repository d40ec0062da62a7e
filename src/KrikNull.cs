using UnityEngine;

/// <summary>
/// Resets krikbytime.KrikTime to zero when this object starts.
/// </summary>
public class KrikNull : MonoBehaviour {

	// Use this for initialization
	void Start () {
        krikbytime.KrikTime = 0.0f;
	}
    
	// Update is called once per frame
	void Update () {
	
	}
}
