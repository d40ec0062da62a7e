using System.IO;
using System.Xml.Serialization;
using UnityEngine;

// Token: 0x02000477 RID: 1143
[XmlRoot("MonsterCollection")]
public class MonsterContainer
{
	// Token: 0x0400B038 RID: 45112
	[XmlArray("Monsters")]
	[XmlArrayItem("Monster")]
	public Monster[] Monsters;

	// Token: 0x06001EBE RID: 7870 RVA: 0x000E47B4 File Offset: 0x000E29B4
	public void Save(string path)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(MonsterContainer));
		// FileMode.Create replaces any existing file completely instead of appending.
		using (FileStream fileStream = new FileStream(path, FileMode.Create))
		{
			xmlSerializer.Serialize(fileStream, this);
		}
	}

	// Token: 0x06001EBF RID: 7871 RVA: 0x000E47FC File Offset: 0x000E29FC
	public static MonsterContainer Load(string path)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(MonsterContainer));
		MonsterContainer result;
		using (FileStream fileStream = new FileStream(path, FileMode.Open))
		{
			// With "as", the result is null rather than an exception if the root is not a
			// MonsterContainer.
			result = (xmlSerializer.Deserialize(fileStream) as MonsterContainer);
		}
		return result;
	}

	// Token: 0x06001EC0 RID: 7872 RVA: 0x000E4840 File Offset: 0x000E2A40
	public static MonsterContainer LoadFromText(string text)
	{
		// The same layout is parsed from a string, for data not kept in a file.
		return new XmlSerializer(typeof(MonsterContainer)).Deserialize(new StringReader(text)) as MonsterContainer;
	}
}
