// Stand-in for NGUI's UIScrollView: moving it moves its transform, and the content under it with it; no bounds are kept.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
	}

	// No content bounds are tracked, so nothing is ever pulled back.
	public bool RestrictWithinBounds(bool instant)
	{
		return false;
	}
}
