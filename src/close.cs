using UnityEngine;

public class close : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Close()
    {
        // Deactivating the object hides the panel and also stops its Update calls.
        gameObject.SetActive(false);
    }
}
