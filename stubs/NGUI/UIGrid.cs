// Stand-in for NGUI's UIGrid: Reposition lays the active children out in cells, left to right, rows going down.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	// Cells per row; 0 puts every child in one row.
	public int maxPerLine = 0;

	public void Reposition()
	{
		int index = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf)
				continue;
			int col = maxPerLine > 0 ? index % maxPerLine : index;
			int row = maxPerLine > 0 ? index / maxPerLine : 0;
			child.localPosition = new Vector3(col * cellWidth, -row * cellHeight, 0f);
			index++;
		}
	}
}
