using UnityEngine;

public class CheeseController : MonoBehaviour {

	private float gameTimer;
	private bool flag;
	public delegate void ExampleDel();

	void OnEnable()
	{
		// Cheese is reported on screen when enabled. After 10 s it is reported gone and destroyed,
		// and the flag keeps that report to a single call.
		enableCheese.Instanse.CheeseOnScene ();
		flag = true;
	}
	void Update () 
	{
		if(flag)
		{
		gameTimer += Time.deltaTime;
		if (gameTimer >=  10f)
		{
		gameTimer = 0f;
		flag=false;
		enableCheese.Instanse.CheeseOutOfScene();
		Destroy(gameObject);
		}
		}
	}
}
