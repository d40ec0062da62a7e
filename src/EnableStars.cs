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
	/// Values 1–3 light that many stars from the left with the 256 color and tint the rest 150/220;
	/// any other value, including 0, disables all three.
	/// </summary>
	public void EnableStars (int i){
		switch (i) {
			case 1:{
				LeftStar.enabled = true;
				LeftStar.color = new Color (256f, 256f, 256f, 256f);
				CenterStar.enabled = true;
				CenterStar.color = new Color (150f, 150f, 150f, 220f);
				RightStar.enabled = true;
				RightStar.color = new Color (150f, 150f, 150f, 220f);
				break;
			}
			case 2:{
				LeftStar.enabled = true;
				LeftStar.color = new Color (256f, 256f, 256f, 256f);
				CenterStar.enabled = true;
				CenterStar.color = new Color (256f, 256f, 256f, 256f);
				RightStar.enabled = true;
				RightStar.color = new Color (150f, 150f, 150f, 220f);
				break;
			}
			case 3:{
				LeftStar.enabled = true;
				LeftStar.color = new Color (256f, 256f, 256f, 256f);
				CenterStar.enabled = true;
				CenterStar.color = new Color (256f, 256f, 256f, 256f);
				RightStar.enabled = true;
				RightStar.color = new Color (256f, 256f, 256f, 256f);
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
