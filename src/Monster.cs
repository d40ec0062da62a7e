/*
 * XML-serializable monster record, with the name as an attribute and the health as a child
 * element.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class Monster
{
	[XmlAttribute("name")]
	public string Name;

	public int Health;
}
