using UnityEngine;

/// <summary>
/// Holds a flag and empty Unity callbacks, so attaching it has no effect.
/// </summary>
public class run_activator : MonoBehaviour
{
    bool flag = false;
	// Use this for initialization
	void Start()
    {
    }
	
	// Update is called once per frame
	void Update()
    {
    }
}
