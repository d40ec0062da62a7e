using UnityEngine;

/// This script is used to enable switching on/off windows
[System.Serializable]
public class Window{
	public string Name;
	public GameObject win;
	/// <summary>
	/// Active and DisActive toggle only the win object's active state.
	/// </summary>
	public void Active(){
		win.SetActive(true);}
	public void DisActive(){
		win.SetActive(false);}
}
