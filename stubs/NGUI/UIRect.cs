// Stand-in for NGUI's UIRect: the base of widgets and panels; keeps its anchors (target and absolute offset per side).
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();

	// Records the anchor; nothing is laid out from it here.
	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = go != null ? go.transform : null;
		leftAnchor.target = t;
		bottomAnchor.target = t;
		rightAnchor.target = t;
		topAnchor.target = t;
		leftAnchor.absolute = left;
		bottomAnchor.absolute = bottom;
		rightAnchor.absolute = right;
		topAnchor.absolute = top;
	}
}
