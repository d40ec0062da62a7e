/*
 * Reads and writes an array of monsters as XML under a MonsterCollection root, with each entry a
 * Monster item inside a Monsters list, from a file or from a string.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("MonsterCollection")]
public class MonsterContainer
{
	[XmlArray("Monsters")]
	[XmlArrayItem("Monster")]
	public Monster[] Monsters;

	public void Save(string path)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(MonsterContainer));
		// FileMode.Create replaces any file already at path.
		using (FileStream fileStream = new FileStream(path, FileMode.Create))
		{
			xmlSerializer.Serialize(fileStream, this);
		}
	}

	public static MonsterContainer Load(string path)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(MonsterContainer));
		MonsterContainer result;
		// FileMode.Open throws if no file exists at path.
		using (FileStream fileStream = new FileStream(path, FileMode.Open))
		{
			result = (xmlSerializer.Deserialize(fileStream) as MonsterContainer);
		}
		return result;
	}

	public static MonsterContainer LoadFromText(string text)
	{
		// Uses the same format as Load, but reads from an in-memory string.
		return new XmlSerializer(typeof(MonsterContainer)).Deserialize(new StringReader(text)) as MonsterContainer;
	}
}
