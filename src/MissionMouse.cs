using UnityEngine;

/// <summary>
/// A mission's mouse: runs for the cheese once one is dropped, and is caught when the cat touches it.
/// </summary>
public class MissionMouse : MonoBehaviour
{
	UnityEngine.AI.NavMeshAgent agent;
	Transform cheese;

	void Awake()
	{
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
	}

	void OnEnable()
	{
		gamecontroller.onChange += GoForCheese;
	}

	void OnDisable()
	{
		gamecontroller.onChange -= GoForCheese;
	}

	void GoForCheese(Transform t)
	{
		cheese = t;
	}

	void Update()
	{
		if (cheese)
			agent.SetDestination(cheese.position);
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
		{
			gamecontroller.Instance.EatMouse();
			Destroy(gameObject);
		}
	}
}
