// Stand-in for Standard Assets' SmoothFollow (global namespace here): stays `distance` behind its target along the target's heading and `height` above it, looking at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10f;
	public float height = 5f;

	void Update()
	{
		if (target == null)
			return;
		Vector3 back = target.forward;
		back.y = 0f;
		back.Normalize();
		transform.position = target.position - back * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
