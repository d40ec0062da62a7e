/*
 * At start, loads monsters.xml from the game's data folder and writes it out again to the
 * persistent data folder.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class xmlAdapter : MonoBehaviour
{
	public Monster monster;

	private void Start()
	{
		MonsterContainer monsterContainer = MonsterContainer.Load(Path.Combine(Application.dataPath, "monsters.xml"));
		monsterContainer.Save(Path.Combine(Application.persistentDataPath, "monsters.xml"));
	}
}
