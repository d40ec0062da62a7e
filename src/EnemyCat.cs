/*
 * Sets up the fight opponent from the saved "CatNumber" level. Each spawn sets the lives icon,
 * swaps the first material on the first child's renderer and assigns force and vitality for levels
 * 0 to 5. Update turns MainCat's start flag, this cat's death flag and the player's vitality into
 * Animator triggers. UnlockNextCat raises the saved level for the next spawn.
 */
using UnityEngine;

public class EnemyCat : MonoBehaviour {
	public static EnemyCat instance;
	public Material[]	enemyMaterials;
	public EnemyCatIcon EnemyLivesIcon;
	public float 		enemyForce;
	public float 		enemyVitality;
	public float 		enemyEnergy;
	public int 	       	CatNumber;
	public bool		    death;
	public MainCatScript MainCat;
	Animator			EAnima;
	public int PussyNumber;

	public AudioSource EnemyHits;
	// Use this for initialization
	void Awake () {

		// Only the first EnemyCat to wake becomes the shared instance.
		if(instance == null)
			instance = this;

		MainCat.Value_Refresh ();

	}
	
	void Start () {
		Init ();
		EAnima = GetComponent<Animator>();
	}

	public void Init(){	
	CatNumber = PlayerPrefs.GetInt ("CatNumber", 0);
	//Врубаем во файтинге только с 0 до 5 котов

	EnemyCatSpown();

	}

	// Update is called once per frame
	void Update () {	
		
		if(MainCat.isStart){
			EAnima.SetTrigger("fight");
		}

		// death is a one-shot flag that is cleared once the trigger fires.
		if(death){
			EAnima.SetTrigger("death");
			death=false;
		}

		if(MainCat.vitality <= 0){
			EAnima.SetTrigger("win");
		}

		
	}

	public void EnemyCatSpown(){
		
		death = false;
		CatNumber = PlayerPrefs.GetInt ("CatNumber", 0);

		// If 7 is saved, the stored value becomes 5 but CatNumber keeps 7. The material swap is
		// then skipped and the default case stores 0.
		if (PlayerPrefs.GetInt ("CatNumber", 0) >= 5)
			PlayerPrefs.SetInt("CatNumber",5);

		EnemyLivesIcon.setIcon (CatNumber);

		Material[] newmat =transform.GetChild (0).gameObject.GetComponent<Renderer>().materials;

		if (CatNumber <= 5) {
			newmat [0] = enemyMaterials [CatNumber];
		} 
	
		transform.GetChild (0).gameObject.GetComponent<Renderer>().materials = newmat;

		switch (CatNumber) {

		case 0:
			Debug.Log ("Noob cat spawn");
			enemyForce = 1f;
			enemyVitality =100f;
		
			break;
		case 1:
			Debug.Log ("2 cat spawn");
			enemyForce =1.5f;
			enemyVitality = 100f;
			
			break;
		case 2:
			Debug.Log ("3 cat spawn");
			enemyForce = 1.5f;
			enemyVitality = 150f;
			
			break;
		case 3:
			Debug.Log ("4 cat spawn");
			enemyForce = 3f;
			enemyVitality =150f;
			
			break;
		case 4:
			Debug.Log ("5 cat spawn");
			enemyForce = 3f;
			enemyVitality = 200f;
			
			break;
		case 5:
			Debug.Log ("6 cat spawn");
			enemyForce =4f;
			enemyVitality = 400f;
			
			break;
		default:
			PlayerPrefsHelper.SetInt("CatNumber",0);
			break;
		}

	}

	public void UnlockNextCat(){
		CatNumber ++;
		PlayerPrefsHelper.SetInt("CatNumber",CatNumber);
	}

	public void EnemyHitEvent(){
		EnemyHits.Play ();
	}



}
