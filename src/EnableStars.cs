using UnityEngine;

public class enableStars : MonoBehaviour {
	public UITexture LeftStar;
	public UITexture CenterStar;
	public UITexture RightStar;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Values 1–3 light that many stars from the left in full white and tint the rest 150/220 of 255;
	/// any other value, including 0, disables all three.
	/// </summary>
	public void EnableStars (int i){
		switch (i) {
			case 1:{
				LeftStar.enabled = true;
				LeftStar.color = new Color32 (255, 255, 255, 255);
				CenterStar.enabled = true;
				CenterStar.color = new Color32 (150, 150, 150, 220);
				RightStar.enabled = true;
				RightStar.color = new Color32 (150, 150, 150, 220);
				break;
			}
			case 2:{
				LeftStar.enabled = true;
				LeftStar.color = new Color32 (255, 255, 255, 255);
				CenterStar.enabled = true;
				CenterStar.color = new Color32 (255, 255, 255, 255);
				RightStar.enabled = true;
				RightStar.color = new Color32 (150, 150, 150, 220);
				break;
			}
			case 3:{
				LeftStar.enabled = true;
				LeftStar.color = new Color32 (255, 255, 255, 255);
				CenterStar.enabled = true;
				CenterStar.color = new Color32 (255, 255, 255, 255);
				RightStar.enabled = true;
				RightStar.color = new Color32 (255, 255, 255, 255);
				break;
			}
			default:{
				LeftStar.enabled = false;
				CenterStar.enabled = false;
				RightStar.enabled = false;
				break;
		}
		}

	}
}
