using UnityEngine;

public class CheeseController : MonoBehaviour {

	private float gameTimer;
	private bool onScene;
	public delegate void ExampleDel();

	void OnEnable()
	{
		// Cheese is reported on screen when enabled. After 10 s it is reported gone and destroyed,
		// and onScene keeps that report to a single call.
		enableCheese.Instanse.CheeseOnScene ();
		onScene = true;
	}
	void Update () 
	{
		if(onScene)
		{
		gameTimer += Time.deltaTime;
		if (gameTimer >=  10f)
		{
		gameTimer = 0f;
		onScene=false;
		enableCheese.Instanse.CheeseOutOfScene();
		Destroy(gameObject);
		}
		}
	}
}
