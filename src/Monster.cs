using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

// Token: 0x02000476 RID: 1142
public class Monster
{
	// Token: 0x0400B036 RID: 45110
	[XmlAttribute("name")]
	public string Name;

	// Token: 0x0400B037 RID: 45111
	public int Health;
}
