/*
 * Button handlers nudge a scroll view by speed along y, then pull it back inside its bounds.
 * Instance is set in Start.
 */
using UnityEngine;

public class moveScrollView : MonoBehaviour
{
	private void Start()
	{
		moveScrollView.Instance = this;
		this.scrollView = base.gameObject.GetComponent<UIScrollView>();
	}

	public void moveUp()
	{
		this.scrollView.MoveRelative(new Vector3(0f, -this.speed, 0f));
		this.scrollView.RestrictWithinBounds(true);
	}

	public void moveDown()
	{
		this.scrollView.MoveRelative(new Vector3(0f, this.speed, 0f));
		this.scrollView.RestrictWithinBounds(true);
	}

	public static moveScrollView Instance;

	private UIScrollView scrollView;

	public float speed;
}
