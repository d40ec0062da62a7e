using UnityEngine;

// Token: 0x02000356 RID: 854
public class name : MonoBehaviour
{
	// Token: 0x0400A481 RID: 42113
	public UILabel lb;
}
