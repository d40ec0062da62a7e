// Stand-in for the game's modified Standard Assets ProtectCameraFromWallClip (global namespace): keeps its transform's local height at the shared newPivotY.
using UnityEngine;

public class ProtectCameraFromWallClip : MonoBehaviour
{
	// The pivot height; the game lowers it to 0.25 under low ceilings and puts it back to 0.65.
	public static float newPivotY = 0.65f;

	void Update()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(p.x, newPivotY, p.z);
	}
}
