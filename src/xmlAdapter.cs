using System.IO;
using System.Xml.Serialization;
using UnityEngine;

// Token: 0x02000393 RID: 915
public class xmlAdapter : MonoBehaviour
{
	// Token: 0x0400A511 RID: 42257
	public Monster monster;

	// Token: 0x06001B33 RID: 6963 RVA: 0x000D8814 File Offset: 0x000D6A14
	private void Start()
	{
		// Copies the XML from the data folder into the persistent folder; a missing source file
		// makes Load throw.
		MonsterContainer monsterContainer = MonsterContainer.Load(Path.Combine(Application.dataPath, "monsters.xml"));
		monsterContainer.Save(Path.Combine(Application.persistentDataPath, "monsters.xml"));
	}
}
