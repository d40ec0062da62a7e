using UnityEngine;

/// <summary>
/// Tells whether the device can reach the network.
/// </summary>
public class InternetCon : MonoBehaviour
{
	public static InternetCon Instance;

	public bool InternetAviablee
	{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}

	void Awake()
	{
		Instance = this;
	}
}
