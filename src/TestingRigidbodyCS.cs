using UnityEngine;
using UnityEngine.UI;

public class TestingRigidbodyCS : MonoBehaviour
{
// Start is called before the first frame update
	GameObject ball1;
	/// <summary>
	/// Spins Sphere1 a quarter turn, then loops the move forever after one second.
	/// </summary>
	void Start() {
		ball1 = GameObject.Find("Sphere1");
		LeanTween.rotateAround(ball1, Vector3.forward, -90, 1f);
		LeanTween.move(ball1, new Vector3(2,0,7), 1f).setDelay(1).setRepeat(-1);
	}

    // Update is called once per frame
    void Update()
    {
        
    }
}
