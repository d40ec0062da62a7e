using UnityEngine;

namespace CustomCode
{
	/// <summary>
	/// Runs the resource manager's inactive handling before a restart.
	/// </summary>
	public class CustomResourcesManager : MonoBehaviour
	{
		public static CustomResourcesManager Instance;

		void Awake()
		{
			Instance = this;
		}

		public void OnApplicationInactive()
		{
			AMEvents.AMEvents.OnApplicationInactive();
		}
	}
}
