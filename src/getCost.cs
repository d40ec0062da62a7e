/*
 * Each frame, when the cat on show is sold for real money and the game is not the paid version,
 * swaps the buttons so that only the in-app purchase shows, with its price. It also fills the
 * name, age and description from the cat's localized description.
 */
using UnityEngine;

public class getCost : MonoBehaviour {
	public UILabel costFish;
    public UILabel costInnApp;
    public UILabel costFishBtnAndroid;
    public UILabel textForFish;
    public UILabel textForInnapp;
    public UILabel name;
    public UILabel age;
    public UILabel discription;
    public GameObject FishBtn;
    public GameObject InnAppBtn;
    public GameObject  VideoBtn;
    public GameObject FishBtnAndroid;
    private bool android;


	// Use this for initialization
	void Start ()	
	{
	}
	
	// Update is called once per frame
	void Update () {
        if (Cats.Instance.cats[Cats3DMove.Instance.GetCurrent()].innApp > 0 && !Shop.isPaid)
        {
            FishBtnAndroid.SetActive(false);
            FishBtn.SetActive(false);
            VideoBtn.SetActive(false);
            InnAppBtn.SetActive(true);
            costInnApp.text = Cats.Instance.cats[Cats3DMove.Instance.GetCurrent()].GetPrice();
            textForFish.enabled = false;
            textForInnapp.enabled = false;

            // Для текста описания
            string descriptionKey = Cats.Instance.cats[Cats3DMove.Instance.GetCurrent()].name + "_discription";
            string text = Localizator.GetString(descriptionKey);
            string[] arText = text.Split('\n');
            name.text = arText[0];
            age.text = arText[1] + "\n" + arText[2];
            discription.text = arText[3] + arText[4];
        }
        }
}
