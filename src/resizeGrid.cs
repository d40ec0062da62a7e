/*
 * Sets the UITexture width of each child to the grid's cell width, truncated to an int.
 */
using UnityEngine;

public class resizeGrid : MonoBehaviour
{
	private void Start()
	{
		this.children = potentScript.GetChildren(base.transform);
		this.grid = base.GetComponent<UIGrid>();
	}

	private void Update()
	{
	}

	[ContextMenu("Execute")]
	public void Execute()
	{
		// Children are captured in Start; before that the array is empty and this loop does
		// nothing.
		for (int i = 0; i < this.children.Length; i++)
		{
			this.children[i].GetComponent<UITexture>().width = (int)this.grid.cellWidth;
		}
	}

	private UIGrid grid;

	private Transform[] children = new Transform[0];
}
