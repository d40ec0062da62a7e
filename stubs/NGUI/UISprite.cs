// Stand-in for NGUI's UISprite: an atlas sprite widget, known by its sprite name.
public class UISprite : UIBasicSprite
{
	public string spriteName;
}
