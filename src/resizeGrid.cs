using UnityEngine;

// Token: 0x02000388 RID: 904
public class resizeGrid : MonoBehaviour
{
	// Token: 0x06001B1A RID: 6938 RVA: 0x00002CD3 File Offset: 0x00000ED3
	private void Start()
	{
		// Children are collected once in Start; items added later are not resized.
		this.children = potentScript.GetChildren(base.transform);
		this.grid = base.GetComponent<UIGrid>();
	}

	// Token: 0x06001B1B RID: 6939 RVA: 0x00002CF1 File Offset: 0x00000EF1
	private void Update()
	{
	}

	/// <summary>
	/// Can be run from the Inspector context menu; it sets every collected child's UITexture width
	/// to the grid cell width.
	/// </summary>
	[ContextMenu("Execute")]
	public void Execute()
	{
		for (int i = 0; i < this.children.Length; i++)
		{
			// Throws if any child has no UITexture.
			this.children[i].GetComponent<UITexture>().width = (int)this.grid.cellWidth;
		}
	}

	// Token: 0x0400A508 RID: 42248
	private UIGrid grid;

	// Token: 0x0400A509 RID: 42249
	private Transform[] children = new Transform[0];
}
