/*
 * Shows the enemy level by setting a UISprite's name from catIcons. An index past the end is
 * ignored.
 */
using UnityEngine;

public class EnemyCatIcon : MonoBehaviour {

	public int CatIconNumber;
	public Sprite[] catIcons;
	UISpriteData dat;
	// Use this for initialization
	void Awake () {
	

	}

	public void setIcon(int index){
		if( index <= catIcons.Length-1)
			GetComponent<UISprite> ().spriteName = catIcons [index].name;
	}
}
