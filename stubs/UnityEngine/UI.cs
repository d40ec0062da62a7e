// Stand-in for Unity's uGUI (UnityEngine.UI): Graphic, Text, Image and Button hold their values; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}
}
